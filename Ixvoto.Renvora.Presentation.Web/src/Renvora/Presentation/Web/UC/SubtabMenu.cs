using System;
using System.Web.UI.WebControls;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;

namespace Ixvoto.Renvora.Presentation.Web.UC
{
    /// <summary>
    /// Sub-tab menu of a settings area with five tabs, as SubtabMenuAccounts is built: on every
    /// load each tab gets its translated label, target page and business function id, and the lock
    /// state is written into the page.
    /// </summary>
    public abstract class SubtabMenu : WebUserControl
    {
        protected System.Web.UI.WebControls.Panel WkaSubtabsArea;
        protected SubtabItem sbtTab0;
        protected SubtabItem sbtTab1;
        protected SubtabItem sbtTab2;
        protected SubtabItem sbtTab3;
        protected SubtabItem sbtTab4;
        protected System.Web.UI.WebControls.Literal sbtLock;

        private readonly int _businessFunctionId;
        private readonly string[] _linkUrls;
        private readonly int[] _labels;

        private bool _isLocked;
        public bool IsLocked
        {
            get { return this._isLocked; }
            set { this._isLocked = value; }
        }

        /// <param name="businessFunctionId">The business function of every tab</param>
        /// <param name="linkUrls">The five tabs' pages</param>
        /// <param name="labels">The five tabs' labels (module 1)</param>
        protected SubtabMenu(int businessFunctionId, string[] linkUrls, int[] labels)
        {
            _businessFunctionId = businessFunctionId;
            _linkUrls = linkUrls;
            _labels = labels;
        }

        private SubtabItem[] Tabs
        {
            get { return new SubtabItem[] { sbtTab0, sbtTab1, sbtTab2, sbtTab3, sbtTab4 }; }
        }

        /// <summary>
        /// IsLocked is read only here, through SetText, so the host must set it before this
        /// control's Load event; a later change is not rendered.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetLabels();
            for (int i = 0; i < Tabs.Length; i++)
            {
                Tabs[i].LinkUrl = _linkUrls[i];
                Tabs[i].BusinessFunctionId = _businessFunctionId;
            }
            this.SetText();
        }

        private void SetText()
        {
            // Writes a hidden input with the fixed id sbtLock whose value is the lock state as
            // "true" or "false". Only the locked form carries a title. Because the id is fixed,
            // one such menu per page keeps it unique.
            this.sbtLock.Text = this.IsLocked
                ? @"<input id=""sbtLock"" type=""hidden"" value=""true"" title=""TO TRANSLATE"" />"
                : @"<input id=""sbtLock"" type=""hidden"" value=""false"" />";
        }

        #region Overrides

        protected override void SetLabels()
        {
            // Labels are looked up on each request in the session culture, so a culture change
            // shows on the next load.
            for (int i = 0; i < Tabs.Length; i++)
                Tabs[i].LblTag = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, _labels[i]);
        }

        protected override void SetImages()
        {
        }

        #endregion
    }
}
