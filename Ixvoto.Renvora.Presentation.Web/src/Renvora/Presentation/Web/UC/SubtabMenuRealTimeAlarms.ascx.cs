/*
 * Renders the two-tab submenu of the real-time alarm pages: on load it sets localized tab
 * captions, points the tabs at RealTimeAlarmsView.aspx and RealTimeAlarmsAcknowledge.aspx, and
 * writes a hidden sbtLock input that exposes IsLocked to the browser.
 */
using System;
using System.Web.UI.WebControls;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web.UC;

using Ixvoto.Renvora.Presentation.Web.UC;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Presentation.Web.UC
{
    public class SubtabMenuRealTimeAlarms : WebUserControl
    {
        protected Panel WkaSubtabsArea;
        protected SubtabItem sbtTab0;
        protected SubtabItem sbtTab1;
        protected Literal sbtLock;

        private bool _isLocked;

        /// <summary>
        /// Read only during this control's Page_Load, so the host must set it before then; later
        /// changes are not rendered.
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SetLabels();
            SetLinkURL();
            SetText();
        }

        private void SetLinkURL()
        {
            sbtTab0.LinkUrl = "/Alarms/RealTimeAlarmsView.aspx";
            sbtTab1.LinkUrl = "/Alarms/RealTimeAlarmsAcknowledge.aspx";
        }

        private void SetText()
        {
            // The value is the literal text true or false; only the locked variant carries a title
            // attribute.
            sbtLock.Text = IsLocked ? "<input id=\"sbtLock\" type=\"hidden\" value=\"true\" title=\"TO TRANSLATE\" />" : "<input id=\"sbtLock\" type=\"hidden\" value=\"false\" />";
        }

        #region OVERRIDE

        protected override void SetLabels()
        {
            // Captions use the culture code from the base SessionHelper.
            sbtTab0.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, (int)LanguageCode.English, 1055/*No Ack*/); // No Ack
            sbtTab1.LblTag = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, (int)LanguageCode.English, 1194/*Acknowledge Alarms*/); // Acknowledge Alarms
        }

        protected override void SetImages()
        {

        }

        #endregion
    }
}
