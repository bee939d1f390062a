namespace Ixvoto.Renvora.Presentation.Web.Common
{
    /// <summary>
    /// Keys of the messages (DictionaryTable.Message): the label numbers of DictionaryConstants as
    /// text, the form a string key takes in the dictionary.
    /// </summary>
    public static class RenvoraMessageKeys
    {
        public const string RENVORA_DBERROR = "1031";            // DictionaryConstants.DB_CANNOT_BE_REACHED_OR_ISNOT_WORKING_PROPERLY_1
        public const string RENVORA_PROFILE_REQUIRED = "1008";   // DictionaryConstants.NO_PROFILE_EXISTS_YET_PLEASE_CREATE_THE_FIRST_ONE_1
    }
}
