using System.Web.UI;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Base of the web user controls: gives them the session and request helpers and the two
    /// localization steps each control implements and calls when its data is ready.
    /// </summary>
    public abstract class WebUserControl : UserControl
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

        #endregion

        #region Abstract methods

        /// <summary>
        /// Sets every text of the control from the dictionary.
        /// </summary>
        protected abstract void SetLabels();

        /// <summary>
        /// Sets every image of the control.
        /// </summary>
        protected abstract void SetImages();

        #endregion
    }
}
