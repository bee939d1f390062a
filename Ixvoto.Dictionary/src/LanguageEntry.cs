namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Describes a language by its number, name and culture code.
    /// </summary>
    public struct LanguageEntry
    {
        /// <summary>
        /// Initializes a <see cref="LanguageEntry"/> instance
        /// </summary>
        /// <param name="languageId">
        /// The language ID
        /// </param>
        public LanguageEntry(int languageId, string name, string cultureCode)
            : this()
        {
            // this() zeroes the fields first, so the auto-property setters may be used here.
            this.LanguageId = languageId;
            this.Name       = name;
            this.CultureCode = cultureCode;
        }

        /// <summary>
        /// The internationalization language ID 
        /// </summary>
        internal int LanguageId
        {
            get;
            private set;
        }

        internal string Name
        {
            get;                
            private set;
        }

        public string CultureCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a string result with the <see cref="Name"/> and <see 
        /// cref="LanguageId"/>
        /// </summary>
        /// <returns>
        /// A <see cref="string"/>
        /// </returns>
        public override string ToString()
        {
            // Name "English" with ID 1 gives "English (1)"; the culture code is left out.
            return string.Format("{0} ({1})", this.Name, this.LanguageId);
        }
    }
}
