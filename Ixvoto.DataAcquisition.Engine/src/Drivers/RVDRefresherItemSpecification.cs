using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Refreshes a remote display: RefreshProgram runs every RefreshTime milliseconds.
    /// </summary>
    [Serializable]
    [ArchiveType(35043)]
    public class RVDRefresherItemSpecification : RVDItemSpecification
    {
        private const uint REFRESH_TIME_PID = 10;
        private const uint REFRESH_PROGRAM_PID = 11;

        public RVDRefresherItemSpecification() : base()
        { }

        [XmlIgnore]
        public override InternalRVDType InternalType
        {
            // The kind is fixed by the class and kept out of XML, so it never needs to be stored.
            get { return InternalRVDType.Refresher; }
        }

        [ArchiveProperty(REFRESH_TIME_PID)]
        public UInt32 RefreshTime { get; set; }

        [ArchiveProperty(REFRESH_PROGRAM_PID)]
        public EProgram RefreshProgram { get; set; }
    }
}
