/*
 * Describes a remote display button as an archivable item. Each property is stored under its own
 * archive id, and the two programs hold what runs on press and on release. The RVDType override
 * reports the Button kind and is kept out of XML.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A button of a remote display, of XDim by YDim, running DownProgram when pressed and UpProgram when released.
    /// </summary>
    [Serializable]
    [ArchiveType(35023u)]
    public class ButtonItemSpecification : PublicRVDItem
    {
        /// <summary>
        /// Ids the archive stores each property under, attached to the properties below through
        /// ArchiveProperty.
        /// </summary>
        private const uint X_DIM_PID = 100;
        private const uint Y_DIM_PID = 101;
        private const uint DOWN_PROGRAM_PID = 102;
        private const uint UP_PROGRAM_PID = 103;

        [ArchiveProperty(X_DIM_PID)]
        public int XDim { get; set; }

        [ArchiveProperty(Y_DIM_PID)]
        public int YDim { get; set; }

        [ArchiveProperty(DOWN_PROGRAM_PID)]
        public EProgram DownProgram { get; set; }

        [ArchiveProperty(UP_PROGRAM_PID)]
        public EProgram UpProgram { get; set; }

        public ButtonItemSpecification()
        { }

        [XmlIgnore]
        public override RVDType RVDType
        {
            // This is a fixed kind. Nothing archives it, since it has no ArchiveProperty and XML
            // skips it.
            get { return Common.Interfaces.RVDType.Button; }
        }
    }
}
