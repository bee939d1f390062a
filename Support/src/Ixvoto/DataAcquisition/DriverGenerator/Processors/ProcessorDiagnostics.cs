/*
 * Holds report texts, three without placeholders and four with them. Each placeholder needs a
 * matching argument when the text is formatted.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages of the identity-code processors.
    /// </summary>
    public static class ProcessorDiagnostics
    {
        public const string ColumNotFound = "Column not found";
        public const string ItemNotFound = "Item not found";
        public const string NoIdentityCode = "No identity code {0}";
        public const string UnknownEnteredDefaultAccessClass = "Unknown default access class entered for {0}";
        public const string UnknownDefaultAccessClass = "Unknown default access class for {0}";
        public const string UnrepresentedParameter = "Parameter not represented for {0}: {1}";
        /// <summary>
        /// Takes four arguments in order: item, parameter, given class and calculated class. For
        /// example (A, P, 3, 5) gives "…for A, parameter P: 3 given, 5 calculated".
        /// </summary>
        public const string AccessClassCalculationFailed = "Access class calculation failed for {0}, parameter {1}: {2} given, {3} calculated";
    }
}
