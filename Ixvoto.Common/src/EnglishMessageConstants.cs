/*
 * Holds the program's English error and warning texts as shared static entries. Each ErrorItem
 * pairs a short code with a message template, and each WarningItem holds only a template. Callers
 * pick an entry and call Get with the values for its {0}, {1} placeholders. Get puts the error
 * code in brackets before error text, while warning text comes out with no prefix. Entries with no
 * placeholders can also be used through the implicit string conversion, which calls Get with no
 * arguments; String.Format would throw FormatException for entries that need arguments.
 */
using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Each entry is a static readonly struct field, so code outside this class can read it but
    /// cannot assign its Code or Message.
    /// </summary>
    public static class EnglishMessageConstants
    {
        #region Exception Messages

        /// <summary>
        /// Get puts the caller's value in place of {0}: Get("x.dll") gives "[FS001] Assembly file
        /// access error, or bad assembly image (x.dll)."
        /// </summary>
        public static readonly ErrorItem ASSEMBLY_FILE_ACCESS_ERROR_OR_BAD_ASSEMBLY_IMAGE = new ErrorItem("FS001", "Assembly file access error, or bad assembly image ({0}).");

        /// <summary>
        /// Get puts the file name in place of {0}, shown between single quotes.
        /// </summary>
        public static readonly ErrorItem ASSEMBLY_FILE_NOT_FOUND = new ErrorItem("FNF001", "Data provider assembly file '{0}' not found.");

        /// <summary>
        /// This entry has no placeholders, so it can be passed directly where a string is expected.
        /// </summary>
        public static readonly ErrorItem BAD_PROGRAM_ASSUMPTION_ABOUT_SCHEDULATION_INTERVAL = new ErrorItem("InvOp001", "The schedulation is into an inconsistent state beacuse of a too narrow day interval was intended, and/or there are no allowed days in the given interval.");

        public static readonly ErrorItem CONFIGURATION_FILE_NOT_FOUND = new ErrorItem("FNF002", "Configuration file '{0}' not found.");

        public static readonly ErrorItem FILE_NAME_ALREADY_IN_USE = new ErrorItem("App000", "The given '{0}' filename is already in use.");

        public static readonly ErrorItem IDICTIONARY_ITEMS_PROVIDER_CULTURE_STRINGS_EXPECTED = new ErrorItem("NS001", "Dictionary provider expects culture-strings as key. Use GetStrings(String cultureCode) instead.");

        /// <summary>
        /// {0} and {1} are the interval's lower and upper bounds, in that order.
        /// </summary>
        public static readonly ErrorItem INVALID_RANGE_SET_IN_ANNUAL_SCHEDULATION = new ErrorItem("Arg001", "The range set has to contain at least one day in the [{0}, {1}] interval.");

        public static readonly ErrorItem MISSING_PARENT_CULTURE = new ErrorItem("AOOR000", "Missing parent culture for culture '{0}'.");

        /// <summary>
        /// This entry has no placeholder, so the rejected id does not appear in the text.
        /// </summary>
        public static readonly ErrorItem NON_POSITIVE_LANGUAGE_ID = new ErrorItem("Arg000", "A non-positive language ID was provided.");

        public static readonly ErrorItem NULL_ALLOWED_DAYS_RANGE_SET_IN_ANNUAL_SCHEDULATION = new ErrorItem("AN001", "A null or empty set of allowed days was provided.");

        public static readonly ErrorItem NULL_OR_EMPTY_CULTURE_CODE = new ErrorItem("AN000", "A null or empty culture code string was provided.");

        public static readonly ErrorItem NULL_OR_EMPTY_FILENAME = new ErrorItem("AN002", "A null or empty filename was provided.");

        public static readonly ErrorItem NULL_OR_MISSING_CULTURE = new ErrorItem("AOOR001", "Null or missing culture: '{0}'.");

        /// <summary>
        /// The template holds a newline, so the offending line given as {1} is printed on its own
        /// line after the file name.
        /// </summary>
        public static readonly WarningItem TEXT_FILE_DICTIONARY_PROVIDER_INCONSISTENT_LINE_FOUND = new WarningItem("Inconsistent line found in file '{0}'. Line is:\n{1}");

        public static readonly WarningItem TEXT_FILE_DICTIONARY_PROVIDER_NO_HEADER_FOUND = new WarningItem("{0} file hasn't any header line. It has been marked as inconsistent.");

        public static readonly ErrorItem UNEXPECTED_ENUMERATOR_CASE = new ErrorItem("NI001", "Unexpected enumerator case: '{0}'.");

        /// <summary>
        /// None of the entries from here to the end of this region take arguments, so the implicit
        /// conversion to string is enough for them.
        /// </summary>
        public static readonly ErrorItem DB_INST_CHECK_FLAG_NOT_MAPPED = new ErrorItem("CDS002", "DB_INST_CHECK_FLAG is NotSupported !");

        public static readonly WarningItem DEVICE_STATUS_IS_NONE = new WarningItem("Device Status is None !");

        public static readonly ErrorItem DEVICE_STATUS_IS_NOT_MAPPED = new ErrorItem("CDS001", "Device Status is not mapped !");

        public static readonly WarningItem DEVICE_STATUS_IS_NOT_SUPPORTED = new WarningItem("Device Status is NotSupported !");

        public static readonly WarningItem DEVICE_STATUS_IS_UNKNOWN = new WarningItem("Device Status is Unknown !");

        /// <summary>
        /// This text has no placeholder and ends with a colon and a space. Get returns "[GNF001]  -
        /// GenericSettings KeyNotFound: ", and the missing key has to be appended to that result.
        /// </summary>
        public static readonly ErrorItem GEN_SETTINGS_KEY_NOT_FOUND = new ErrorItem("GNF001", " - GenericSettings KeyNotFound: ");

        public static readonly ErrorItem INIT_SERVICE_TIMEOUT = new ErrorItem("IST001", "Init service timeout");

        public static readonly ErrorItem KILL_PROCESS_TIMEOUT = new ErrorItem("KPT001", "Kill process timeout");

        public static readonly ErrorItem NO_NETWORK_TO_SCAN = new ErrorItem("NNF001", "No available networks found to scan");

        public static readonly WarningItem SCHEDULER_NOT_STARTED = new WarningItem("Scheduler not started");

        public static readonly WarningItem SCHEDULER_NOT_STOPPED = new WarningItem("Scheduler not stopped");

        public static readonly WarningItem SCHEDULER_WAS_JUST_STARTED = new WarningItem("Scheduler was just started");

        public static readonly WarningItem SERVICE_IS_BUSY = new WarningItem("Service is busy");

        public static readonly WarningItem SERVICE_SHUTDOWN = new WarningItem("Service shutdown");

        public static readonly WarningItem CONNECTING_SQL_SERVER = new WarningItem("Connecting to SQL server...");

        public static readonly ErrorItem ERROR_CONNECTION_SQL_SERVER = new ErrorItem("SQC001", "An error occurred during connection to SQL server. Please check the SQL server status.");

        #endregion

        #region Exception Range 900-1000
        
        /// <summary>
        /// Codes in this region end in 900 to 911 and are listed by name, not by number.
        /// </summary>
        public static readonly ErrorItem BINARY_FILE_HANDLER_ALLOCATION_ERROR = new ErrorItem("App900", "Problems araised while allocating file space.");

        public static readonly ErrorItem BINARY_FILE_HANDLER_END_OF_CYCLIC_FILE_REACHED = new ErrorItem("App903", "An attempt to read beyond the logical end of a cyclic file was made.");

        public static readonly ErrorItem BINARY_FILE_HANDLER_FILE_CYCLIC_POINTER_INCONSISTENT_FILE_SIZE = new ErrorItem("App902", "Passed pointers are higher than passed file size.");

        public static readonly ErrorItem BINARY_FILE_HANDLER_FILE_OPENING_ERROR = new ErrorItem("App901", "Problem araised while opening passed file.");

        /// <summary>
        /// Get(10, 16) yields "[App904] Less bytes than the expected number were loaded from cyclic
        /// file (loaded 10 out of 16 bytes)."
        /// </summary>
        public static readonly ErrorItem BINARY_FILE_HANDLER_LESS_THAN_EXPECTED_BYTES_FOUND = new ErrorItem("App904", "Less bytes than the expected number were loaded from cyclic file (loaded {0} out of {1} bytes).");

        public static readonly ErrorItem BINARY_FILE_HANDLER_MORE_THAN_EXPECTED_BYTES_FOUND = new ErrorItem("App905", "More bytes than the expected number were loaded from cyclic file (loaded {0} out of {1} bytes).");

        public static readonly ErrorItem CYCLIC_READER_OUT_OF_CONSISTENT_DATA_READING = new ErrorItem("Arg906", "An attempt to read out of consistent space was made.");

        public static readonly ErrorItem CYCLIC_WRITER_BUFFER_END_BEYOND_FILE_SIZE = new ErrorItem("Arg909", "Write buffer end has surpassed file size.");

        /// <summary>
        /// The arguments are the byte count, then LastWritten, then BufferEnd.
        /// </summary>
        public static readonly ErrorItem CYCLIC_WRITER_CANNOT_HEAD_FORWARD_SO_FAR = new ErrorItem("Arg911", "Cannot head forward by {0} bytes (LastWritten = {1}, BufferEnd = {2}).");

        /// <summary>
        /// The arguments follow the order StartsAt, LastWritten, BufferEnd shown in the text.
        /// </summary>
        public static readonly ErrorItem CYCLIC_WRITER_INCONSISTENT_INITIALIZATION_PARAMETERS = new ErrorItem("Arg910", "Inconsistent start up parameters (StartsAt = {0}, LastWritten = {1}, BufferEnd = {2}).");

        public static readonly ErrorItem CYCLIC_WRITER_STARTING_POINT_BEYOND_WRITING_HEAD = new ErrorItem("Arg907", "Starting point has surpassed writing head.");

        public static readonly ErrorItem CYCLIC_WRITER_WRITING_HEAD_BEYOND_BUFFER_END = new ErrorItem("Arg908", "Writing head has surpassed write buffer end.");
        
        #endregion

        #region Exception range 910-1000

        /// <summary>
        /// {0} is the minimum period and {1} is the period that was passed: Get(100, 50) gives
        /// "[AOOR914] Minimum scheduling Period is 100 milliseconds; 50 were passed."
        /// </summary>
        public static readonly ErrorItem PERIODIC_SCHEDULATION_TOO_NARROW_PERIOD = new ErrorItem("AOOR914", "Minimum scheduling Period is {0} milliseconds; {1} were passed.");

        /// <summary>
        /// As a WarningItem this entry has no code, so Get returns only the formatted text, with
        /// the sender type in place of {0}.
        /// </summary>
        public static readonly WarningItem SCHEDULER_UNHANDLED_SENDER_TYPE = new WarningItem("An instance of an unhandled type ({0}) was fired.");

        public static readonly ErrorItem SORTED_QUEUE_ACCESS_TO_ITEM_ON_AN_EMPTY_QUEUE = new ErrorItem("InvOp915", "The queue is empty.");

        public static readonly ErrorItem SORTED_QUEUE_NULL_ITEM_ADDED = new ErrorItem("AN916", "An attempt to enqueue a null reference was performed.");

        #endregion
    }
}
