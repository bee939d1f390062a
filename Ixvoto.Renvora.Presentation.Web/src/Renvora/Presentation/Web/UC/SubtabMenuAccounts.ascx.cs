/*
 * Builds the three-tab submenu of the account settings pages during Page_Load. It takes the tab
 * captions from the dictionary for the session culture, assigns fixed page URLs and one business
 * function id to every tab, and writes a hidden input that reports IsLocked. Because that input is
 * produced at load time, IsLocked must be set before the control's Load event runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Renvora.Presentation.Web.UC
{
    public class SubtabMenuAccounts : WebUserControl
    {
        protected System.Web.UI.WebControls.Panel WkaSubtabsArea;
        protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab0;
        protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab1;
        protected Ixvoto.Presentation.Web.UC.SubtabItem sbtTab2;
        protected System.Web.UI.WebControls.Literal sbtLock;

        private bool _isLocked;
        public bool IsLocked
        {
            get { return this._isLocked; }
            set { this._isLocked = value; }
        }

        /// <summary>
        /// SetText reads IsLocked, so a value assigned after this handler has run does not show up
        /// in the rendered input.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetLabels();
            SetLinkURL();
            SetBusinessFunctions();
            this.SetText();
        }

        private void SetLinkURL()
        {
            this.sbtTab0.LinkUrl = "/Settings/Accounts_View.aspx";
            this.sbtTab1.LinkUrl = "/Settings/Accounts_Groups.aspx";
            this.sbtTab2.LinkUrl = "/Settings/Accounts_Users.aspx";
        }

        private void SetBusinessFunctions()
        {
            // All three tabs share business function id 9.
            this.sbtTab0.BusinessFunctionId = 9;
            this.sbtTab1.BusinessFunctionId = 9;
            this.sbtTab2.BusinessFunctionId = 9;
        }

        private void SetText()
        {
            // The hidden input's value is the lowercase text of IsLocked, and only the locked
            // variant carries a title.
            this.sbtLock.Text = this.IsLocked
                ? @"<input id=""sbtLock"" type=""hidden"" value=""true"" title=""TO TRANSLATE"" />"
                : @"<input id=""sbtLock"" type=""hidden"" value=""false"" />";
        }

        #region Overrides

        protected override void SetLabels()
        {
            // Each caption is looked up by the session's culture code with category 1 and a
            // per-tab item number.
            this.sbtTab0.LblTag = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1055);
            this.sbtTab1.LblTag = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1157);
            this.sbtTab2.LblTag = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 46);
        }

        /// <summary>
        /// The tabs need no images, so this override does nothing.
        /// </summary>
        protected override void SetImages()
        {
        }

        #endregion
    }
}
