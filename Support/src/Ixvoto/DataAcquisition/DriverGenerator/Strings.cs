using System;

namespace Ixvoto.DataAcquisition.DriverGenerator
{
    /// <summary>
    /// Fixed texts of the driver generator: workbook labels it looks for, folder and file name parts,
    /// and the messages it reports.
    /// </summary>
    public static class Strings
    {
        #region Workbook labels
        // Labels of the limits in the first column of the configuration sheet.
        public const string ADDRESSES = "ADDRESSES";
        public const string BIT_RATE = "BIT_RATE";
        public const string PARITY = "PARITY";
        public const string DRIVER_PROTOCOL = "DRIVER_PROTOCOL";
        public const string FORCE_DRIVER_NAME = "FORCE_DRIVER_NAME";
        // Sheets of a parameter workbook.
        public const string Parameter_V3_Sheet = "Parameter";
        public const string P0435 = "P0435";
        // Marker of the device mask in a workbook file name (MASCHERA followed by the mask digits).
        public const string DeviceName = "MASCHERA";
        public const string HYPHEN = "-";
        #endregion

        #region Folders
        public const string RVD_FOLDER = "RVD";
        #endregion

        #region Messages
        public const string MISSING_REFERENCED_PARAMETER = "A referenced parameter is missing";
        public const string F1_ITEM_MUST_BE_AN_UNSIGNED_INT = "The item must be an unsigned integer: {0}";
        public const string F0_INVALID_LIMITATION = "Invalid limitation: {0}";
        #endregion

        /// <summary>
        /// The message text of a generator diagnostic.
        /// </summary>
        public static string GetValue(StringResource resource)
        {
            switch (resource)
            {
                case StringResource.CRAndParameterCodeFormattingError:
                    return "Map line without a well formed code and parameter name: {0}";
                case StringResource.DictionaryKeysOutOfSynch:
                    return "The dictionary keys are out of step with the descriptions";
                case StringResource.ExpressionParsingError:
                    return "The expression can't be parsed";
                case StringResource.InvalidContributorValue:
                    return "Invalid contributor value";
                case StringResource.ItemCantBeBlank:
                    return "The item can't be blank";
                case StringResource.MapEndOfParameterSection:
                    return "[Parameters]";
                case StringResource.ProtocolNotHandledForWrongContributorReport:
                    return "Protocol not handled, no contributor in columns {0}";
                case StringResource.TypeCodeDoesNotExist:
                    return "The type code does not exist";
                default:
                    return resource.ToString();
            }
        }
    }
}
