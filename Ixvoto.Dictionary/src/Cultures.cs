#region File Description

/*

Provides the collection of the cultures known to the Dictionary: one for each
language, e.g. en-GB. The parent of a culture is the known culture of the same
neutral language (fr-CH has fr-FR as parent when only fr-FR is known).

*/

#endregion

using System;
using System.Collections.Generic;

using Ixvoto.Common;

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Built once from Languages.Instance: each language with a culture code becomes one Culture
    /// carrying its language ID, and every lookup compares codes ignoring case.
    /// </summary>
    public sealed class Cultures
    {
        #region Private Fields

        private static readonly object _synchronization = new object();
        private static Cultures _instance;

        private readonly List<Culture> _items = new List<Culture>();

        #endregion

        private Cultures()
        {
            foreach (Language language in Languages.Instance.Items())
            {
                // Languages without a culture code are skipped, so neither Exists nor Item can
                // find them.
                if (!String.IsNullOrEmpty(language.CultureCode))
                    _items.Add(new Culture(language.CultureCode, language.LanguageID));
            }
        }

        public static Cultures Instance
        {
            get
            {
                lock (_synchronization)
                {
                    return _instance ?? (_instance = new Cultures());
                }
            }
        }

        public bool Exists(string cultureCode)
        {
            return Find(cultureCode) != null;
        }

        public bool Exists(Language language)
        {
            return Exists(language.CultureCode);
        }

        public Culture Item(string cultureCode)
        {
            Culture culture = Find(cultureCode);
            // Where Exists returns false, including for a null code, Item throws
            // ArgumentOutOfRangeException instead.
            if (culture == null)
                throw new ArgumentOutOfRangeException("cultureCode", EnglishMessageConstants.NULL_OR_MISSING_CULTURE.Get(cultureCode));
            return culture;
        }

        public Culture Item(Language language)
        {
            return Item(language.CultureCode);
        }

        public List<Culture> Items()
        {
            // Returns a copy, so callers can change the list without changing the known cultures.
            return new List<Culture>(_items);
        }

        public bool ParentExists(string cultureCode)
        {
            return FindParent(cultureCode) != null;
        }

        public Culture ParentItem(string cultureCode)
        {
            Culture parent = FindParent(cultureCode);
            if (parent == null)
                throw new ArgumentOutOfRangeException("cultureCode", EnglishMessageConstants.MISSING_PARENT_CULTURE.Get(cultureCode));
            return parent;
        }

        #region Private Methods

        private Culture Find(string cultureCode)
        {
            if (cultureCode == null)
                return null;
            return _items.Find(c => String.Equals(c.CultureCode, cultureCode, StringComparison.OrdinalIgnoreCase));
        }

        private Culture FindParent(string cultureCode)
        {
            if (cultureCode == null)
                return null;
            // The parent is the first other known culture with the same part before the dash: for
            // "fr-CH" the neutral part is "fr", so "fr-FR" matches while "fr-CH" itself is
            // excluded; a neutral code such as "fr" also finds "fr-FR", and with several matches
            // list order decides.
            string neutral = Neutral(cultureCode);
            return _items.Find(c => !String.Equals(c.CultureCode, cultureCode, StringComparison.OrdinalIgnoreCase)
                && String.Equals(Neutral(c.CultureCode), neutral, StringComparison.OrdinalIgnoreCase));
        }

        private static string Neutral(string cultureCode)
        {
            int dash = cultureCode.IndexOf('-');
            // A code without a dash is its own neutral part, e.g. "fr" stays "fr".
            return dash < 0 ? cultureCode : cultureCode.Substring(0, dash);
        }

        #endregion
    }
}
