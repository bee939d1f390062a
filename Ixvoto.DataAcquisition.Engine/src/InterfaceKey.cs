using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// This object represent the identification of a physical key connected with the interface.
    /// An hypothetical Key management system based on different volume administration can check this key
    /// to get the right licence for the system.
    /// </summary>
    public class InterfaceKey : IInterfaceKey
    {
        #region -- FIELDS --
        private UInt32 _firmwareFamily;

        private UInt32 _firmwareRelease;

        private UInt32 _licenceNumber;
        #endregion

		#region -- FIELDS AND CONSTRUCTOR TO GET THE SERIAL KEY PASSED BACK FROM THE DRIVER --

		private bool _isSerialKeyValid;

		/// <summary>
		/// Create an Interface key with self alive-capability to false.
		/// </summary>
		public InterfaceKey()
		{
			// A new key counts as not alive until the driver reports a valid serial key through
			// IsAlive.
			_isSerialKeyValid = false;
		}

		#endregion

        /// <summary>
        /// The Version of Firmware, it's a numeric identification of firmware in use in interface, it's obtained reading 2 bytes
        /// from the position 2+1 of CAN image.
        /// </summary>
        public UInt32 FirmwareFamily
        {
            get { return _firmwareFamily; }
            // Setters are internal so only the engine, which reads the key from the device, can
            // change these values.
            internal set { _firmwareFamily = value; }
        }
        
        /// <summary>
        /// The Version of Firmware, it's a numeric identification of firmware in use in interface, it's obtained reading 2 bytes
        /// from the position 2+3 of CAN image.
        /// </summary>
        public UInt32 FirmwareRelease
        {
            get { return _firmwareRelease; }
            internal set { _firmwareRelease = value; }
        }

        /// <summary>
        /// The numeric identification of Licence Number, it's obtained reading 2 bytes
        /// from the position 8+9 of CAN image.
        /// </summary>
        public UInt32 LicenceNumber
        {
            get { return _licenceNumber; }
            internal set { _licenceNumber = value; }
        }

		/// <summary>
		/// IsAlive reads the same flag the constructor clears; only code in this assembly can set
		/// it.
		/// </summary>
		public bool IsAlive
		{
		    get { return _isSerialKeyValid; }
		    internal set { _isSerialKeyValid = value; }
		}
    }
}
