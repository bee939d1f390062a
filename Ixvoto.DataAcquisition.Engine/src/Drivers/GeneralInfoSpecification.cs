using System;
using System.Xml.Serialization;

using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Class specialized for manage the general info item
    /// </summary>
    [Serializable]
    [ArchiveType(35024u)]
    public class GeneralInfoSpecification : PublicRVDItem
    {
        /// <summary>
        /// archive PID used to (de)serialize BlinkTime.
        /// </summary>
        private const uint BLINK_TIME_PID = 100;
        /// <summary>
        /// archive PID used to (de)serialize KeyPressedTime.
        /// </summary>
        private const uint KEY_PRESSED_TIME_PID = 101;

        /// <summary>
        /// Blinking time
        /// </summary>
        private int _blinkTime;
        /// <summary>
        /// KeyPressed Time
        /// </summary>
        private int _keyPressedTime;

        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralInfoSpecification()
        { }

        /// <summary>
        /// Public property BlinkTime
        /// </summary>
        [ArchiveProperty(BLINK_TIME_PID)]
        public int BlinkTime
        {
            // No unit or range check is made here; the value is stored as given.
            get { return _blinkTime; }
            set { _blinkTime = value; }
        }

        /// <summary>
        /// Public property KeyPressedTime
        /// </summary>
        [ArchiveProperty(KEY_PRESSED_TIME_PID)]
        public int KeyPressedTime
        {
            get { return _keyPressedTime; }
            set { _keyPressedTime = value; }
        }

        /// <summary>
        /// Get the RVDType
        /// </summary>
        [XmlIgnore]
        public override RVDType RVDType
        {
            // Holds only timing settings; its RVDType is fixed whatever its position or images.
            get { return Common.Interfaces.RVDType.HostGeneralInfo; }
        }
    }
}
