#region File Description

/* 

Provides an interface to provide Dictionary Indentifier data sets using 
language ID or Culture Codes.

*/

#endregion

#region Using Directives

using System.Collections.Generic;               // List.

using Ixvoto.Common;                          // Deprecated attribute.

#endregion


namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Interface for any class that wants to supply Dictionaries from
    /// a particular media source. A MediaSource could be anything such as
    /// a database, a Web Service or an alternative persistence layer. The
    /// Dictionary defines a key property that is used to index a Dictionary
    /// object. The key can be either the Language ID or Culture Codes and it
    /// is up to the implementation on the interface as to which type of key
    /// it uses.
    /// </summary>
    public interface IDictionaryItemsProvider
    {

        #region Public Properties

        /// <summary>
        /// Returns the DictionaryKeyTypeEnum. This can either be languageID
        /// or cultureCode
        /// </summary>
        /// <value>Dictionary Key type, either Language ID or a culture code.</value>
        DictionaryKeyTypeEnum DictionaryKeyType
        {
            // Reports whether this provider keys its dictionaries by language ID or by culture
            // code. The value pairs with one GetStrings overload: LanguageIDAsNumber with
            // GetStrings(int), which is marked Deprecated, and CultureCodeAsString with
            // GetStrings(string). An implementation chooses one key type, and that choice decides
            // which overload it is expected to serve.
            get;
        }

        #endregion

        /// <summary>
        /// Provides all the label strings for a single language. This is the first 
        /// step in obtaining a dictionary prior to persisting the Dictionary to a 
        /// DictionaryBase object.
        /// </summary>
        /// <param name="languageID">The LanguageID of the Strings to return</param>
        /// <returns>A list of all the dictionary item parameters for the language</returns>
        [Deprecated]
        List<DictionaryItemEntry> GetStrings(int languageID);

        /// <summary>
        /// Provides all the label strings for a single language. This is the first 
        /// step in obtaining a dictionary prior to persisting the Dictionary to a 
        /// DictionaryBase object.
        /// </summary>
        /// <param name="cultureCode">The Culture code of the Strings to return</param>
        /// <returns>A list of all the dictionary item parameters for the language</returns>
        List<DictionaryItemEntry> GetStrings(string cultureCode);
    }
}
