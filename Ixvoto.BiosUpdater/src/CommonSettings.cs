using System;
using System.IO.Ports;

namespace Ixvoto.BiosUpdater {
	
	/// <summary>
	/// Static class grouping all the common settings
	/// </summary>
	internal static class CommonSettings {

		//========================================================================
		// File settings
		//========================================================================
		
		/// <summary>
		/// Bios update clear file extension
		/// </summary>
		public const String CLEAR_FILE_EXTENSION = ".shx";
		
		/// <summary>
		/// Bios update crypted file extension
		/// </summary>
		public const String CRYPTED_FILE_EXTENSION = ".ehx";
		
		/// <summary>
		/// Bios update clear file extension filter
		/// </summary>
		public const String CLEAR_FILE_FILTER = "Bios update clear files (*" + CLEAR_FILE_EXTENSION + ")|*" + CLEAR_FILE_EXTENSION;
		
		/// <summary>
		/// Bios update crypted file extension filter
		/// </summary>
		public const String CRYPTED_FILE_FILTER = "Bios update files (*" + CRYPTED_FILE_EXTENSION + ")|*" + CRYPTED_FILE_EXTENSION;
		
		//========================================================================
		// Labels
		//========================================================================
		public const String FILENAME_PATTERN = "EWCMxxxx_MSKyyy.zz";
		
		/// <summary>
		/// List of the devices available; it will be shown inside an error dialog
		/// </summary>
		public const String EWCM_MODELS = "8400,8600,8900,9100,9900";
		
		/// <summary>
		/// Regex for filename pattern checking
		/// </summary>
		public const String FILENAME_REGEX_PATTERN = "^EWCM(8400|8600|8900|9100|9900)_msk\\d{3}\\.\\d{2}$";
		
		//========================================================================
		// Port settings
		//========================================================================
		
		/// <summary>
		/// Default port name
		/// </summary>
		public const String PORT_NAME = "COM1";
		
		/// <summary>
		/// MicroNET baud rate
		/// </summary>
		public const Int32 MICRONET_BAUD_RATE = 9600;
		
		/// <summary>
		/// Boot mode baud rate
		/// </summary>
		public const Int32 BOOTMODE_BAUD_RATE = 115200;
		
		/// <summary>
		/// Port parity
		/// </summary>
		public const Parity PARITY = Parity.Odd;
		
		/// <summary>
		/// Port stop bits
		/// </summary>
		public const StopBits STOP_BITS = StopBits.One;
		
		/// <summary>
		/// Data bits
		/// </summary>
		public const Int32 DATA_BITS = 8;
		
		/// <summary>
		/// Default timeout
		/// </summary>
		public const Int32 DEFAULT_TIMEOUT = 200; //[ms]

		/// <summary>
		/// Reboot waiting time
		/// </summary>
		public const Int32 REBOOT_WAITING_SECONDS = 5; //[s]
		
		/// <summary>
		/// Default timeout for the DIRECT_LINK connection
		/// </summary>
		public const Int32 DIRECT_LINK_TIMEOUT = 2000; //[ms]
		
		/// <summary>
		/// Delay before switching the port parity
		/// </summary>
		public const Int32 PARITY_SWITCH_DELAY_TIME = 10; //[ms]
		
		//========================================================================
		// Boot settings
		//======================================================================== 
		
		/// <summary>
		/// Device password
		/// </summary>
		public static readonly Byte[] DEVICE_PASSWORD = new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		
		//========================================================================
		// Logging
		//========================================================================
		
		/// <summary>
		/// Micronet log name
		/// </summary>
		public static String LOG_NAME = "Dalvato";
		
		/// <summary>
		/// Micronet log source
		/// </summary>
		public static String LOG_SOURCE = "BiosUpdater";

	}

}
