using System.Web;
using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Typed access to the values a web session carries between pages (language, culture and the
    /// restored-archive state). Each value lives in the session under its SessionConstants key.
    /// </summary>
    public class SessionHelper
    {
        #region Private members

        private readonly HttpContext _context;

        #endregion

        #region Ctor

        public SessionHelper(HttpContext context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called on Session_Start: a new session speaks the dictionary's default language until the
        /// user picks another one.
        /// </summary>
        public void Initialize()
        {
            Language language = DictionaryFacade.GetDefaultLanguage();
            if (language != null)
            {
                LanguageID = language.LanguageID;
                CultureCode = language.CultureCode;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The culture code the pages pass to the dictionary.
        /// </summary>
        public string CultureCode
        {
            get { return (string)_context.Session[SessionConstants.WEB_USER_CULTURE_CODE]; }
            set { _context.Session[SessionConstants.WEB_USER_CULTURE_CODE] = value; }
        }

        /// <summary>
        /// The language chosen for the session; null until Initialize or a choice sets it.
        /// </summary>
        public int? LanguageID
        {
            get { return (int?)_context.Session[SessionConstants.WEB_USER_LANGUAGE_ID]; }
            set { _context.Session[SessionConstants.WEB_USER_LANGUAGE_ID] = value; }
        }

        /// <summary>
        /// True when the archive restore brought back historical data.
        /// </summary>
        public bool HistoricalDataRestoredForArchive
        {
            get { return ReadFlag(SessionConstants.ARCHIVE_HISTORICAL_DATA_RESTORED); }
            set { _context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_RESTORED] = value; }
        }

        /// <summary>
        /// True when the archive restore brought back flash alarms.
        /// </summary>
        public bool FlashAlarmsRestoredForArchive
        {
            get { return ReadFlag(SessionConstants.ARCHIVE_FLASH_ALARMS_RESTORED); }
            set { _context.Session[SessionConstants.ARCHIVE_FLASH_ALARMS_RESTORED] = value; }
        }

        /// <summary>
        /// The step of the archived historical data wizard.
        /// </summary>
        public int HistoricalDataRestoredWizardStep
        {
            get { return _context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_STEP] == null ? 0 : (int)_context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_STEP]; }
            set { _context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_STEP] = value; }
        }

        /// <summary>
        /// The display type (table or chart) chosen in the archived historical data wizard.
        /// </summary>
        public int? HistoricalDataRestoredWizardDisplayType
        {
            get { return (int?)_context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_DISPLAY_TYPE]; }
            set { _context.Session[SessionConstants.ARCHIVE_HISTORICAL_DATA_DISPLAY_TYPE] = value; }
        }

        #endregion

        #region Helpers

        private bool ReadFlag(string key)
        {
            object value = _context.Session[key];
            return value != null && (bool)value;
        }

        #endregion
    }
}
