namespace Ixvoto.Presentation.Web.Settings
{

   using System;
   using Ixvoto.BusinessObjects;
   using Ixvoto.Dictionary;
   using Ixvoto.Enums;
   using Ixvoto.Presentation.Web.Common;
   using Ixvoto.Presentation.Web.UC;
   using Ixvoto.Renvora.Enums;

   /// <summary>
   /// Networks Discovery page.
   /// </summary>
   public class Networks_Discover_011 : WebPage
   {
      #region Fields

      /// <summary>
      /// General message control.
      /// </summary>
      protected GeneralMessage GeneralMessage1;

      /// <summary>
      /// Page title control.
      /// </summary>
      protected PageTitle PageTitle1;

      #endregion

      #region Properties

      /// <summary>
      /// Gets the business function Id
      /// </summary>
      public override int BusinessFunctionId
      {
         get { return 3; }
      }

      #endregion

      #region Event Handlers

      /// <summary>
      /// Page load event
      /// </summary>
      /// <param name="sender">Page object</param>
      /// <param name="e">Event arguments</param>
      protected void Page_Load(object sender, EventArgs e)
      {
         // Disabling the view state of the control
         // will improve the performance, specially because
         // we do not use it.
         this.EnableViewState = false;

         // Refresh this page each minute
         System.Web.UI.HtmlControls.HtmlMeta p = new System.Web.UI.HtmlControls.HtmlMeta();
         // The meta refresh makes the browser reload every 60 seconds, so both status checks above
         // are repeated each minute while the scan runs.
         p.HttpEquiv = "refresh";
         p.Content = "60";
         this.Header.Controls.Add(p);

         // The acquisition-restart check comes before the scan check, so a restart always sends
         // the user back to the discovery start page, even if a scan result is pending.
         if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.StartedWhileNotStopped)
         {
            // Redirect(url) ends the response here, so none of the later steps run for this
            // request.
            this.Response.Redirect("/Settings/Networks_Discover.aspx");
         }

         // Go to the results once scanning is no longer in progress
         if (!((this.Session["ScanInProgress"] as bool?) ?? false))
         {
            // A missing Session["ScanInProgress"] value is treated as no scan in progress.
            this.Response.Redirect("/Settings/Networks_Discover_02.aspx");
         }

         // Set general messge 
         GeneralMessage1.Text = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 
         1253);
         // This point is reached only while the scan is running, so the message is always the
         // in-progress kind.
         GeneralMessage1.Type = GeneralMessageType.InProgress; 
      }

      #endregion

      #region Methods

      #region Labels assignements

      /// <summary>
      /// Sets the labels on the page
      /// </summary>
      protected override void SetLabels()
      {
      }

      /// <summary>
      /// Sets the images on the page.
      /// </summary>
      protected override void SetImages()
      {
      }

      /// <summary>
      /// Sets the title in the page.
      /// </summary>
      protected override void SetTitle()
      {
         // The levels are added in this order to build the title path, from the first level to the
         // last.
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1039));
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1052));
         PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem((string)Session["UserCultureCode"], 1, 1056));
      }
      #endregion

      #endregion
   }
}
