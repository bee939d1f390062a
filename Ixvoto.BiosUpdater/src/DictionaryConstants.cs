/*
 * Holds the program's log and dialog texts as compile-time string constants, grouped into errors,
 * encryption-helper messages and labels. Some texts have String.Format placeholders ({0}), and
 * others end in a space or colon so the caller can join more text to them. Callers depend on the
 * placeholder count and on those trailing characters. FILENAME_PATTERN_MUST_MEET is built at
 * compile time from CommonSettings constants.
 */
using System;

namespace Ixvoto.BiosUpdater {
	
	/// <summary>
	/// Messages that are printed in log file for tracing; they can be also invoked at run-time to update the UI
	/// </summary>
	internal class DictionaryConstants {
		
		// Errors
		public const String UNAVAILABLE_PORT_CHECK_IF_USED = "Serial port {0} is unavailable.\nPlease check it is not in use to another application";
		/// <summary>
		/// BiosFileHelper.CheckStructure traces this message and the bios-file messages below it
		/// when it rejects a file, and then returns false.
		/// </summary>
		public const String HEADER_SIGNATURE_NOT_FOUND_AT_FIRST_LINE_IN_BIOS_FILE = "Header signature not found at first line in bios file.";
		public const String DATA_SIGNATURE_FOUND_AT_FIRST_LINE_IN_BIOS_FILE = "Data signature found at first line in bios file.";
		public const String EOF_SIGNATURE_FOUND_AFTER_NO_DATA_IN_BIOS_FILE = "EOF signature found after no data in bios file.";
		/// <summary>
		/// String.Format fills {0} with the 1-based line number of the record whose checksum
		/// failed.
		/// </summary>
		public const String CRC_FAILED_AT_LINE_n_IN_BIOS_FILE = "CRC failed at line {0} in bios file.";
		public const String EOF_SIGNATURE_MISSING_IN_BIOS_FILE = "EOF signature missing in bios file.";
		public const String EXCEPTION_IN_COMMUNICATION_FRAME = "Exception in communication frame.";
		
		//---------------------------------------------------------
		// Encryption helper error messages
		//---------------------------------------------------------
		public const String ERR_NO_KEY = "No encryption key was provided";
		/// <summary>
		/// These encryption-helper texts have no placeholders.
		/// </summary>
		public const String ERR_NO_ALGORITHM = "No algorithm was specified";
		public const String ERR_NO_CONTENT = "No content was provided";
		public const String ERR_INVALID_PROVIDER = "An invalid cryptographic provider was specified for this method";
		public const String ERR_NO_FILE = "The specified file does not exist";
		public const String ERR_INVALID_FILENAME = "The specified filename is invalid";
		public const String ERR_FILE_WRITE = "Could not create file";
		public const String ERR_FILE_READ = "Could not read file";
		public const String ERR_INVALID_KEY_LENGTH = "Invalid key length";
		/// <summary>
		/// Ends with a colon and a space, so text appended after it reads as the rest of the
		/// sentence.
		/// </summary>
		public const String THE_FOLLOWING_EXCEPTION_OCCURRED_DURING_DECRYPTION = "The following exception occurred during decryption: ";
		// ---------------------------
		public const String INVALID_FILENAME = "Invalid file name";
		public const String INVALID_FILE_CONTENT = "Invalid or corrupted file content";
		public const String BIOS_MASK_NOT_AVAILABLE = "Bios mask and version are not available";
		/// <summary>
		/// Built from CommonSettings.FILENAME_PATTERN and EWCM_MODELS, so editing the model list
		/// there also changes this text. It does not read FILENAME_REGEX_PATTERN, so the regex and
		/// this text have to be kept matching by hand.
		/// </summary>
		public const String FILENAME_PATTERN_MUST_MEET = "File name must meet the following pattern:\n\n" + CommonSettings.FILENAME_PATTERN + "\n\nwhere <xxxx> can be one of the following:\n" + CommonSettings.EWCM_MODELS + "\nand yyy and zz are digits.";
		/// <summary>
		/// {0} takes the destination file name, and the line break puts the question on its own
		/// line.
		/// </summary>
		public const String DESTINATION_FILE_ALREADY_EXIST = "Destination file <{0}> already exists:\ndo you want to overwrite it?";
		public const String FILE_EXISTS = "File exists";
		/// <summary>
		/// {0} takes the name of the file that was created.
		/// </summary>
		public const String ENCRYPTED_FILE_WAS_CREATED = "Encrypted file <{0}> was created.";

		// Labels
		public const String MAP_SECTORS = "Map sectors";
		public const String SET_BOOT_MODE = "Set boot mode";
		public const String WAITING_FOR_DEVICE_TO_REBOOT = "Waiting for device to reboot...";
		public const String SYNCHRONIZING_WITH_DEVICE = "Synchronizing with device";
		public const String SENDING_PASSWORD_TO_DEVICE = "Sending password to device";
		public const String PREPARING_SECTORS = "Preparing sectors...";
		public const String DEVICE_WILL_NOW_REBOOT = "Device will now reboot...";
		/// <summary>
		/// Ends with a space so that text appended by the caller stays separated;
		/// BLANK_CHECK_SECTOR on the next line does the same.
		/// </summary>
		public const String ERASE_SECTOR = "Erase sector ";
		public const String BLANK_CHECK_SECTOR = "Blank check sector ";
		public const String WRITING_DATA_BLOCK = "Writing data block";
		public const String ASSUMING_BOOT_MODE = "Device unresponsive to Micronet commands: assuming it already is in boot mode.";
		/// <summary>
		/// These three texts also end in a space so that appended text stays separated.
		/// </summary>
		public const String EXCEPTION_RAISED = "Exception raised: ";
		public const String UNABLE_TO_OPEN_PORT = "Unable to open port ";
		public const String UNABLE_TO_CLOSE_PORT = "Unable to close port ";
		public const String PORT_STATUS_OPEN = "Open";
		public const String PORT_STATUS_CLOSED = "Closed";
		public const String PORT_STATUS_UNAVAILABLE = "Unavailable";
		/// <summary>
		/// The embedded line breaks split this text into separate lines when it is shown.
		/// </summary>
		public const String DEVICE_SEGMENT_WILL_BE_ERASED_AND_UPDATED = "Device boot segment will be erased and updated.\n\nProceed?";
		public const String BOOT_SEGMENT_UPDATE = "Boot segment update";
		public const String BAD_FILENAME_PATTERN = "Bad filename pattern: ";
		public const String READ_APPLICATION_FAMILY_RELEASE = "Read Application Family.Release";
		public const String APPLICATION_HAS_STARTED = "Application has started.";
		public const String PLEASE_CHECK_COM_PORT = "Please check COM port, baud rate, address and family";
		public const String	DEVICE_IS_UNREACHABLE = "Device is unreachable";
		/// <summary>
		/// Line breaks split this text and the next one into paragraphs when they are shown.
		/// </summary>
		public const String NEW_FIRMWARE_SUCCESSFULLY_UPLOADED = "New firmware successfully uploaded.\n\nDevice will now reboot.";
		public const String ERRORS_CHECK_LOG_FILE = "There where errors in uploading new firmware.\nPlease check application log for further information.";
		public const String APPLICATION_HAS_ENDED = "Application has ended.";
		
	}
}
