#region File Description

/*

Provides the collection of the languages known to the Dictionary, read once
from the languages provider.

*/

#endregion

using System;
using System.Collections.Generic;

using Ixvoto.Dictionary.Config;

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Process-wide list of the languages the provider reports, loaded on first use and not
    /// reloaded afterwards.
    /// </summary>
    public sealed class Languages
    {
        #region Private Fields

        private static readonly object _synchronization = new object();
        private static Languages _instance;

        private readonly List<Language> _items = new List<Language>();

        #endregion

        private Languages()
        {
            // If the provider throws here, _instance stays null and the next Instance read tries
            // again.
            foreach (LanguageEntry entry in DictionaryConfig.Instance.LanguagesProvider.GetLanguages())
            {
                _items.Add(new Language(entry));
            }
        }

        public static Languages Instance
        {
            get
            {
                lock (_synchronization)
                {
                    // The lock covers both the check and the creation, so at most one instance is
                    // ever stored.
                    return _instance ?? (_instance = new Languages());
                }
            }
        }

        public bool Exists(int languageID)
        {
            return _items.Exists(l => l.LanguageID == languageID);
        }

        public Language Item(int languageID)
        {
            // With duplicate IDs, Find returns the first one the provider listed.
            Language language = _items.Find(l => l.LanguageID == languageID);
            if (language == null)
                throw new ArgumentOutOfRangeException("languageID");
            return language;
        }

        public List<Language> Items()
        {
            // A new list on each call, so callers may add or remove freely; the Language objects
            // inside are the shared ones.
            return new List<Language>(_items);
        }
    }
}
