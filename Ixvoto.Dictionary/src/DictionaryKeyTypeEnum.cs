#region File Description

/* 

Provides the key types used to index Dictionary data sets, either 
language ID or Culture Codes.

*/

#endregion


namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Sets the provider type to use for fetching dictionary information.
    /// </summary>
    public enum DictionaryKeyTypeEnum
    {
        /// <summary>
        /// Use Language ID to provide a Dictionary object.
        /// </summary>
        LanguageIDAsNumber,

        /// <summary>
        /// Use Culture Code to provide a Dictionary object.
        /// </summary>
        CultureCodeAsString
    }
}
