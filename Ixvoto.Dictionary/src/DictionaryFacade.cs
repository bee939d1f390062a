#region File Description

/* 

Provides a facade for accessing components of the Dictionary object
model. The facade allows the Dictionary to be accessed either by
language or culture code.

*/

#endregion

#region Using Directives

using System.Collections.Generic;                 // List.

using Ixvoto.Common;
using Ixvoto.Dictionary.Config;
using Ixvoto.Trace;

#endregion

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// The purpose of this class is to provide a simple facade that
    /// should be used by code external to the Core Dictionary
    /// namespace.
    /// </summary>
    public class DictionaryFacade
    {
        #region CONSTS

        /// <summary>
        /// Used as a place-holder for the module ID when trying
        /// to return unmanaged dictionary items.
        /// </summary>
        private const string NO_MODULE = "_";

        /// <summary>
        /// Module of the single-word labels (DictionaryWordItem).
        /// </summary>
        public const int Word = ModuleIdConstants.Common;

        /// <summary>
        /// Module of the sentence labels (DictionarySentenceItem).
        /// </summary>
        public const int Sentence = ModuleIdConstants.WebPresentation;


        #endregion


        #region C'TOR

        /// <summary>
        /// Intentionally not implemented. 
        /// </summary>
        private DictionaryFacade()
        {
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Returns the data source specified in the config file.
        /// </summary>
        public static string DataSource
        {
            get { return DictionaryConfig.Instance.DataSource; }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Returns the system default culture.
        /// </summary>
        /// <returns>The system default culture</returns>
        /// <remarks>Returns null if no default culture could be found.</remarks>
        public static Culture GetDefaultCulture()
        {
            // Only ArgumentOutOfRangeException from the lookup becomes the documented null result.
            // Any other exception still reaches the caller.
            try
            {
                return Cultures.Instance.Item("en-GB");
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the system default language.
        /// </summary>
        /// <returns>The system default language</returns>
        /// <remarks>Returns null if no default language could be found.</remarks>
        public static Language GetDefaultLanguage()
        {
            try
            {
                // The language ID 44 is also the fallback in GetLanguageIDFromCulture. Change both
                // together so the default language and the fallback ID stay in step.
                return Languages.Instance.Item(44);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns an unsorted list of available languages.
        /// </summary>
        /// <returns>A list of languages</returns>
        public static List<Language> GetLanguages()
        {
            return Languages.Instance.Items();
        }

        /// <summary>
        /// Returns an unsorted list of available cultures.
        /// </summary>
        /// <returns>A list of cultures</returns>
        public static List<Culture> GetCultures()
        {
            return Cultures.Instance.Items();
        }

        /// <summary>
        /// Returns the Dictionary for a specified culture code.
        /// If no Dictionary exists with the specified culture code
        /// an empty Dictionary will be returned.
        /// </summary>
        /// <param name="cultureCode">The culture code to use</param>
        /// <returns>The Dictionary to be found for the specified culture code</returns>
        public static Dictionary GetDictionary(string cultureCode)
        {
            return Dictionaries.Instance.Item(cultureCode);
        }

        /// <summary>
        /// Returns the Dictionary for a specified culture code.
        /// Returns the Dictionary from the parent culture if
        /// there is no dictionary.
        /// </summary>
        /// <param name="cultureCode">The culture code to use</param>
        /// <returns>The Dictionary to be found for the specified culture code or the parent culture code</returns>
        public static Dictionary GetDictionaryOrParent(string cultureCode)
        {
            Dictionary tmpDictionary = Dictionaries.Instance.Item(cultureCode);
            // The parent is used only when the culture's own dictionary holds no items at all. A
            // partly filled dictionary is returned as it is, so a label missing from it is not
            // looked up in the parent. Fallback goes one level only, and an empty parent
            // dictionary is returned as it is.
            if ((tmpDictionary.ItemsCount == 0) && (Cultures.Instance.ParentExists(cultureCode)))
            {
                tmpDictionary = Dictionaries.Instance.Item(Cultures.Instance.ParentItem(cultureCode).CultureCode);
            }
            return tmpDictionary;
        }

        /// <summary>
        /// Obsolete - Use one of the other GetDictionaryItem methods
        /// </summary>
        /// <param name="key">.NET Resource Manager Key</param>
        /// <param name="key2">.NET Resource Manager Sub Key</param>
        /// <returns>An empty string</returns>
        public static string GetDictionaryItem(string key, string key2)
        {
            // Both keys are ignored. This overload always returns an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Returns a dictionary label, or a decorated tag if the label
        /// cannot be found or label codes are to be shown.
        /// </summary>
        /// <param name="cultureCode">Culture Code</param>
        /// <param name="labelId">Label ID</param>
        /// <returns>#CultureCode#ModuleID#LabelID#</returns>
        public static string GetDictionaryItem(string cultureCode, int labelId)
        {
            // With ShowLabelCode on, the tag is built without reading any dictionary, so even
            // existing labels show as tags. Example: culture "fr-FR" with label 12 gives
            // "#fr-FR#_#12#".
            if (DictionaryConfig.Instance.ShowLabelCode)
            {
                return "#" + cultureCode + "#" + NO_MODULE + "#" + labelId + "#";
            }
            // The lookup may be served by the parent culture's dictionary, but the fallback tag
            // below still carries the requested culture code.
            Dictionary dictionary = GetDictionaryOrParent(cultureCode);
            if (dictionary.LabelExists(labelId))
            {
                return dictionary.GetLabel(labelId);
            }
            // This tag is identical to the ShowLabelCode tag, so the text alone does not tell a
            // missing label from label-code mode.
            return "#" + cultureCode + "#" + NO_MODULE + "#" + labelId + "#";
        }

        /// <summary>
        /// Returns a dictionary label, or a decorated tag if the label
        /// cannot be found or label codes are to be shown.
        /// </summary>
        /// <param name="cultureCode">Culture Code</param>
        /// <param name="moduleId">Module ID</param>
        /// <param name="labelId">Label ID</param>
        /// <returns>#CultureCode#ModuleID#LabelID#</returns>
        public static string GetDictionaryItem(string cultureCode, int moduleId, int labelId)
        {
            if (DictionaryConfig.Instance.ShowLabelCode)
            {
                // Example: culture "fr-FR", module 7 and label 12 give "#fr-FR#7#12#".
                return "#" + cultureCode + "#" + moduleId + "#" + labelId + "#";
            }
            Dictionary dictionary = GetDictionaryOrParent(cultureCode);
            if (dictionary.LabelExists(moduleId, labelId))
            {
                return dictionary.GetLabel(moduleId, labelId);
            }
            return "#" + cultureCode + "#" + moduleId + "#" + labelId + "#";
        }

        /// <summary>
        /// Returns a dictionary label as a decorated tag.
        /// </summary>
        /// <param name="cultureCode">The culture code</param>
        /// <param name="moduleId">The module ID. If this is null it creates a managed label.</param>
        /// <param name="labelKey">The label key</param>
        /// <returns>#CultureCode#ModuleID#LabelID# If it cannot find a matching label(not including variant)</returns>
        public static string GetDictionaryItem(string cultureCode, int? moduleId, string labelKey)
        {
            if (DictionaryConfig.Instance.ShowLabelCode)
            {
                // A null module ID is written as NO_MODULE. Example: "fr-FR", null, "Save" gives
                // "#fr-FR#_#Save#".
                return "#" + cultureCode + "#" + (moduleId.HasValue ? moduleId.ToString() : NO_MODULE) + "#" + labelKey + "#";
            }
            Dictionary dictionary = GetDictionaryOrParent(cultureCode);
            // With a module ID, only that module's labels are searched and there is no retry
            // without the module. With a null module ID, only the labels without a module are
            // searched.
            if (moduleId.HasValue && dictionary.LabelExists(moduleId.Value, labelKey))
            {
                return dictionary.GetLabel(moduleId.Value, labelKey);
            }
            if (!moduleId.HasValue && dictionary.LabelExists(labelKey))
            {
                return dictionary.GetLabel(labelKey);
            }
            return "#" + cultureCode + "#" + (moduleId.HasValue ? moduleId.ToString() : NO_MODULE) + "#" + labelKey + "#";
        }

        /// <summary>
        /// Returns a dictionary label as a decorated tag.
        /// </summary>
        /// <param name="cultureCode">The culture code</param>
        /// <param name="moduleId">The module ID. If this is null it creates a managed label.</param>
        /// <param name="labelKey">The label key</param>
        /// <param name="labelVariant">The label variant</param>
        /// <returns>#CultureCode#ModuleID#LabelID#LabelVariant# If it cannot find a matching label</returns>
        public static string GetDictionaryItem(string cultureCode, int? moduleId, string labelKey, string labelVariant)
        {
            if (DictionaryConfig.Instance.ShowLabelCode)
            {
                return "#" + cultureCode + "#" + (moduleId.HasValue ? moduleId.ToString() : NO_MODULE) + "#" + labelKey + "#" + labelVariant + "#";
            }
            Dictionary dictionary = GetDictionaryOrParent(cultureCode);
            if (moduleId.HasValue && dictionary.LabelExists(moduleId.Value, labelKey))
            {
                // The stored label is used as a composite format string with labelVariant as {0}.
                // A label without {0} drops the variant, and a label with unbalanced braces makes
                // string.Format throw FormatException.
                return string.Format(dictionary.GetLabel(moduleId.Value, labelKey), labelVariant);
            }
            if (!moduleId.HasValue && dictionary.LabelExists(labelKey))
            {
                return string.Format(dictionary.GetLabel(labelKey), labelVariant);
            }
            // The variant is added as an extra field. Example: "fr-FR", 7, "Save", "Copy" gives
            // "#fr-FR#7#Save#Copy#".
            return "#" + cultureCode + "#" + (moduleId.HasValue ? moduleId.ToString() : NO_MODULE) + "#" + labelKey + "#" + labelVariant + "#";
        }

        /// <summary>
        /// Returns a label found by key in a table of a program's dictionary, or a decorated tag.
        /// The table is the module that holds the key; this program keeps one dictionary, so the
        /// project names no other.
        /// </summary>
        /// <param name="cultureCode">The culture code</param>
        /// <param name="project">The program whose dictionary holds the table</param>
        /// <param name="table">The table (DictionaryTable), that is the module ID</param>
        /// <param name="labelKey">The label key</param>
        /// <returns>#CultureCode#ModuleID#LabelKey# If it cannot find a matching label</returns>
        public static string GetDictionaryItem(string cultureCode, DictionaryProject project, int table, string labelKey)
        {
            return GetDictionaryItem(cultureCode, (int?)table, labelKey);
        }

        /// <summary>
        /// Passes in the cultureCode and uses the underlying Cultures objectmodel 
        /// to retrieve the languageID from the passed in culturecode. We use this 
        /// method to aid modules in determing the languageID from cultures and
        /// abstract away any coupling to the underlying Cultures object model.
        /// </summary>
        /// <param name="cultureCode">cultureCode - String</param>
        /// <returns>LanguageID of the passed culture - Integer</returns>
        public static int GetLanguageIDFromCulture(string cultureCode)
        {
            // 44 is returned when neither the culture nor its parent is known, or when the lookup
            // throws.
            int tmpLanguageID = 44;

            try
            {
                // An exact culture match wins. The parent is consulted only when the exact code is
                // absent.
                if (Cultures.Instance.Exists(cultureCode))
                    tmpLanguageID = Cultures.Instance.Item(cultureCode).LanguageID;
                else if (Cultures.Instance.ParentExists(cultureCode))
                    tmpLanguageID = Cultures.Instance.ParentItem(cultureCode).LanguageID;
            }
            catch (System.Exception exp)
            {

                // The failure is traced and not rethrown, so the caller still receives the default
                // ID.
                Tracer.Trace(TraceLevel.None,
                              typeof(DictionaryFacade),
                              "GetLanguageIDFromCulture(String cultureCode)",
                              new object[] { cultureCode },
                              EnglishMessageConstants.NULL_OR_MISSING_CULTURE.Get(cultureCode),
                              exp);
            }
            return tmpLanguageID;
        }

        /// <summary>
        /// Passes in the languageID and uses the underlying Languages objectmodel 
        /// to retrieve the Culture Code from the passed in Language ID. We use this 
        /// method to aid modules in determing the CultureCode from Language and
        /// abstract away any coupling to the underlying Language object model.
        /// </summary>
        /// <param name="languageId">Language Id</param>
        /// <returns>Culture Code of the passed languageID - String</returns>
        public static string GetCultureCodeFromLanguageID(int languageId)
        {
            // "en-GB" is returned when the language ID is unknown, when the language has no
            // culture, or when the lookup throws. It is the same code GetDefaultCulture uses.
            string tmpCc = "en-GB";

            try
            {
                if (Languages.Instance.Exists(languageId))
                {
                    Language tmpLanguage = Languages.Instance.Item(languageId);
                    // The culture is found through the Language object, not through the numeric
                    // ID.
                    if (Cultures.Instance.Exists(tmpLanguage))
                    {
                        // Culture exists, so set tmpCc to the value of the culturecode.
                        tmpCc = Cultures.Instance.Item(tmpLanguage).CultureCode;
                    }
                }
            }
            catch (System.Exception)
            {
            }

            return tmpCc;
        }


        #endregion
    }
}
