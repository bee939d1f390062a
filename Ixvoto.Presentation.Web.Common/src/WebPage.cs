using System;
using System.Web.UI;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Base of the web pages: gives them the session and request helpers and the localization
    /// steps. The title is set here on every load; labels and images are set by each page when its
    /// data is ready.
    /// </summary>
    public abstract class WebPage : Page
    {
        #region Properties

        /// <summary>
        /// A new helper on every access, reading the current session.
        /// </summary>
        public SessionHelper SessionHelper
        {
            get { return new SessionHelper(Context); }
        }

        /// <summary>
        /// A new helper on every access, for the current request.
        /// </summary>
        public WebHelper WebHelper
        {
            get { return new WebHelper(Context); }
        }

        /// <summary>
        /// A new formatter on every access, in the session's culture.
        /// </summary>
        public FormatHelper FormatHelper
        {
            get { return new FormatHelper(SessionHelper.CultureCode); }
        }

        /// <summary>
        /// A new helper on every access, for the current request.
        /// </summary>
        public DataAcquisitionStatusHelper DataAcquisitionStatusHelper
        {
            get { return new DataAcquisitionStatusHelper(Context); }
        }

        /// <summary>
        /// A new helper on every access, for the current request.
        /// </summary>
        public StatusHelperWeb StatusHelperWeb
        {
            get { return new StatusHelperWeb(Context); }
        }

        /// <summary>
        /// The business function (permission area) the page belongs to; pages of a settings area override it.
        /// </summary>
        public virtual int BusinessFunctionId
        {
            get { return 0; }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// The title is set before the page's own Page_Load runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            SetTitle();
            base.OnLoad(e);
        }

        #endregion

        #region Localization

        /// <summary>
        /// The dictionary's text of the label in the session's culture.
        /// </summary>
        protected string Translate(int labelId)
        {
            return Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, labelId);
        }

        /// <summary>
        /// The dictionary's text of the label of the module in the session's culture.
        /// </summary>
        protected string Translate(int moduleId, int labelId)
        {
            return Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, moduleId, labelId);
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Sets every text of the page from the dictionary.
        /// </summary>
        protected abstract void SetLabels();

        /// <summary>
        /// Sets every image of the page.
        /// </summary>
        protected abstract void SetImages();

        /// <summary>
        /// Sets the page title.
        /// </summary>
        protected abstract void SetTitle();

        #endregion
    }
}
