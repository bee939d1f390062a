#region File Description

/*

Provides the definition of the Language class: a language known to the
Dictionary, with its numeric ID, name and culture code.

*/

#endregion

namespace Ixvoto.Dictionary
{
    public sealed class Language
    {
        /// <summary>
        /// Only the dictionary builds these. The three values are copied from the entry and cannot
        /// change afterwards.
        /// </summary>
        internal Language(LanguageEntry entry)
        {
            LanguageID = entry.LanguageId;
            Name = entry.Name;
            CultureCode = entry.CultureCode;
        }

        #region Public Properties

        public int LanguageID { get; private set; }

        public string Name { get; private set; }

        public string CultureCode { get; private set; }

        #endregion
    }
}
