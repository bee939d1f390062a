/*
 * Declares an archived specification whose internal type is always BufferDisplayPreread and which
 * holds one EProgram under archive property id 10. The program is stored as given, with no checks.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System.Xml.Serialization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Archived specification naming the program to run before a buffer display read.
    /// </summary>
    [Serializable]
    [ArchiveType(35042)]
    public class BufferDisplayPrereadSpecification : RVDItemSpecification
    {
        private const uint PREREAD_PROGRAM_PID = 10;
        private EProgram _prereadProgram;
        public BufferDisplayPrereadSpecification() : base()
        { }
        /// <summary>
        /// XmlIgnore leaves this fixed type value out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public override InternalRVDType InternalType
        {
            get { return InternalRVDType.BufferDisplayPreread; }
        }
        [ArchiveProperty(PREREAD_PROGRAM_PID)]
        public EProgram PrereadProgram
        {
            get { return _prereadProgram; }
            set { _prereadProgram = value; }
        }
    }
}
