/*
 * Holds message formats for faults found in the parameter-manager sheet. Every one has a single
 * {0} slot, so each caller that formats one must pass the offending name, index or text.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Messages of the errors found in the parameter-manager sheet by <see cref="MapStructureProcessor"/>.
    /// </summary>
    public static class ExcelErrorMessages
    {
        public const string DUPLICATED_PARAM_NAME = "Duplicated parameter name: {0}";
        public const string INVALID_MAP_INDEX = "Invalid map index: {0}";
        public const string MAP_ITEM_INDEXED_NO_FOUND = "Indexed map item not found: {0}";
        public const string MAP_ITEM_NOT_REFERENCED = "Map item not referenced: {0}";
        public const string MISSING_VISIBILITY_OF_PARAM = "Missing visibility of parameter: {0}";
        /// <summary>
        /// This text and the next name the same kind of fault in different words, so a search of
        /// the output by text must match both.
        /// </summary>
        public const string MULTIPLE_PROTECTIONS_IN_SINGLE_PARAMETER = "Multiple protections in a single parameter: {0}";
        public const string MULTIPLE_PROTECTION_INDICATED = "Multiple protection indicated: {0}";
        public const string PM_MAP_INVALIDINDEX = "Invalid index in the parameter map: {0}";
        public const string REGEX_INDEX_ROW_MISSCOMPUTED = "Index row miscomputed: {0}";
        public const string VISIBILITY_OF_BAD_FORMATTED = "Visibility badly formatted: {0}";
    }
}
