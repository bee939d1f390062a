/*
 * Shows a fixed dictionary message, stores freshly read plant information in session and writes
 * one activity-log entry for a network-setup modification. Page_Load copies the session user's
 * name and group into fields before it calls LoadPlantInformation, which logs with those fields
 * and with the id returned by GetMaxIdNetConfig.
 */
namespace Ixvoto.Presentation.Web.Settings
{
    using System;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.Common;
    using Ixvoto.Dictionary;
    using Ixvoto.Enums;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Presentation.Common;
    using Ixvoto.Renvora.Presentation.Web.UC;

    public class Networks_SavedMessage : WebPage
    {
        #region fields
        protected Ixvoto.Presentation.Web.UC.GeneralMessage GeneralMessage1;
        protected Ixvoto.Presentation.Web.UC.SubtabMenuNetworks SubtabMenuNetworks1;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
        /// <summary>
        /// These stay empty when no user is in session, and the log entry is then written without a
        /// name or group.
        /// </summary>
        private string _userNameForLogging = string.Empty;
        private string _groupNameForLogging = string.Empty;
        #endregion fields

        /// <summary>
        /// The load event of the page
        /// </summary>
        /// <param name="sender">Object that sends the event</param>
        /// <param name="e">Types passed by the <see cref="System.EventArgs" /> class</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // View state is turned off for the whole page, and nothing here reads it back.
            this.EnableViewState = false;
            IUser editingUser = (IUser)Session["WebUser"];
            if (editingUser != null)
            {
                // These values must be set before LoadPlantInformation runs below, because the log
                // entry it writes reads them.
                _userNameForLogging = editingUser.Name;
                _groupNameForLogging = editingUser.UserGroupName;
            }
            this.GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1182);
            // The user lookup above must run first, because this call logs with the fields it has
            // just set.
            LoadPlantInformation();
        }

        #region SetLabels
        /// <summary>
        /// Settings of Labels and Titles
        /// </summary>
        protected override void SetLabels()
        {
        }
        #endregion

        #region SetImages
        /// <summary>
        /// Settings of Images. It is called from the function SetLabels of the class WebPage.
        /// </summary>
        protected override void SetImages()
        {
        }
        #endregion

        #region SetTitle
        /// <summary>
        /// Method to set the Title of the page
        /// </summary>
        protected override void SetTitle()
        {
            // Adds two levels and one step, each a dictionary item looked up with the culture code
            // read straight from the session.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1052));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1181));
        }
        #endregion
        
        private void LoadPlantInformation()
        {
            PlantInformation pi = PlantInformationManager.Instance.GetPlantInformation();
            // Replaces any earlier session copy with the plant information just read.
            Session["PlantInformation"] = pi;
            int maxIdNetConfig = ActivityLoggingManager.Instance.GetMaxIdNetConfig();

            // The number from GetMaxIdNetConfig is logged in its string form as the entry's
            // detail, so 12 is stored as "12".
            ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.SystemSettings_Network_Setup_ModifyNetworkSetupSite, maxIdNetConfig.ToString());
        }
    }
}
