#region File Description

/*

Provides the dictionaries of all the cultures, each read from the items
provider the first time it is asked for.

*/

#endregion

using System.Collections.Generic;

using Ixvoto.Dictionary.Config;

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Caches one Dictionary per culture code; Item loads it through the configured items provider
    /// on the first request for that code and returns the same object afterwards.
    /// </summary>
    public sealed class Dictionaries
    {
        #region Private Fields

        private static readonly object _synchronization = new object();
        private static Dictionaries _instance;

        private readonly Dictionary<string, Dictionary> _items = new Dictionary<string, Dictionary>();

        #endregion

        private Dictionaries()
        {
        }

        public static Dictionaries Instance
        {
            get
            {
                lock (_synchronization)
                {
                    return _instance ?? (_instance = new Dictionaries());
                }
            }
        }

        public Dictionary Item(string cultureCode)
        {
            // The same lock guards the cache, so a culture loads once even with concurrent
            // callers, and other callers wait while it loads.
            lock (_synchronization)
            {
                Dictionary dictionary;
                // Keys are compared exactly, so "en-GB" and "en-gb" are loaded and cached as two
                // entries.
                if (!_items.TryGetValue(cultureCode, out dictionary))
                {
                    // An unknown culture with a provider keyed by language ID gets an empty
                    // dictionary, and that empty one is cached too.
                    dictionary = new Dictionary(Load(cultureCode));
                    _items.Add(cultureCode, dictionary);
                }
                return dictionary;
            }
        }

        private static List<DictionaryItemEntry> Load(string cultureCode)
        {
            IDictionaryItemsProvider provider = DictionaryConfig.Instance.ItemsProvider;
            if (provider.DictionaryKeyType == DictionaryKeyTypeEnum.CultureCodeAsString)
                return provider.GetStrings(cultureCode);
            // A provider keyed by language ID knows only the cultures of its languages.
            if (!Cultures.Instance.Exists(cultureCode))
                return new List<DictionaryItemEntry>();
            // Maps the code to its language ID, e.g. a known "en-GB" passes the ID of its language
            // to the provider.
            return provider.GetStrings(Cultures.Instance.Item(cultureCode).LanguageID);
        }
    }
}
