#region File Description

/* 

Provides an interface to to get Language Data.

*/

#endregion

#region Using Directives

using System.Collections.Generic;               // List.

#endregion

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Interface for retrieving all supported languages.
    /// </summary>
    public interface ILanguagesProvider
    {
        /// <summary>
        /// Retrieves a list of available languages.
        /// </summary>
        /// <returns>List of available languages</returns>
        List<LanguageEntry> GetLanguages();
    }
}
