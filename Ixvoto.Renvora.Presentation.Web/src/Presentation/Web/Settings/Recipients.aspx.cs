/*
 * Serves the receivers settings page: every load fills the receivers grid with all receivers, and
 * a postback first tries to save or delete one receiver. Page_Load checks the data acquisition
 * status; when it is STOPPED nothing is changed and the posted values are echoed back as a failed
 * save, otherwise ActionProcess dispatches on the posted wdeUserAction. Outcomes reach the client
 * through gcsConnector (RecordId, UserAction, UserActionResult) and the genMessage text. The grid
 * is loaded after the action, so it already reflects a successful save or delete, and each
 * receiver is flattened by ReceiverToSerialize into a SerializableReceiver.
 */
namespace Ixvoto.Presentation.Web.Settings
{
	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.Presentation.Web.UC;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Common;
    using Ixvoto.Enums;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
    using Ixvoto.Dictionary;
    using Dictionary = Ixvoto.Dictionary;

    using System.Web.Script.Serialization;

    /// <summary>
    /// Flat receiver shape for JSON; its field names match the element ids in the RecordStruct set
    /// in Page_Load, and it serves both grid rows and the echo of posted values.
    /// </summary>
    class SerializableReceiver
    {
        public Int32 wdeRecordId;
        public string recName;
        public string recDescription;
    }

    /// <summary>
    /// Envelope serialized by SerializePostedData into gcsConnector.UserActionResult: result holds
    /// a status text such as error_on_save, and submitted_data holds the values the user posted.
    /// </summary>
    class ReceiverMessageRenderer
    {
        public string result;
        public SerializableReceiver submitted_data; 
    }

	public class Recipients_Receivers : WebPage
	{

		protected ToolBar		ToolBar1;
		protected GeneralMessage genMessage;

        protected System.Web.UI.HtmlControls.HtmlGenericControl	ReceiversListTitle;
        protected Ixvoto.Presentation.Web.UC.GenericGrid  gGridReceivers;
        protected Ixvoto.Presentation.Web.UC.GenericText  colReceiverName;
		protected Ixvoto.Presentation.Web.UC.GenericText	colReceiverDescription;
        protected Ixvoto.Presentation.Web.UC.GenericClientServerConnector gcsConnector;

        protected System.Web.UI.HtmlControls.HtmlGenericControl	ReceiverDetailsTitle;
        protected Ixvoto.Presentation.Web.UC.GenericGrid         gGridReceiversDetails;
		protected Ixvoto.Presentation.Web.UC.GenericContainer	GenericContainer1;
        protected Ixvoto.Presentation.Web.UC.GenericText		lblName;
		protected Ixvoto.Presentation.Web.UC.GenericTextBox	recName;
		protected Ixvoto.Presentation.Web.UC.GenericContainer	GenericContainer2;
		protected Ixvoto.Presentation.Web.UC.GenericText		lblDescription;
		protected Ixvoto.Presentation.Web.UC.GenericTextArea	recDescription;
		protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuRecipients SubtabMenuRecipients1;
        protected Ixvoto.Presentation.Web.UC.PageTitle			PageTitle1;

        /// <summary>
        /// Taken from the session user in Page_Load and passed to activity logging on save and
        /// delete; both stay empty when Session["WebUser"] is null.
        /// </summary>
        private string _userNameForLogging = string.Empty;
        private string _groupNameForLogging = string.Empty;

        /// <summary>
        /// The function read the data from the UI controls
        /// </summary>
        private void ReadPostedData()
        {
            // Switches both inputs to take their posted values; both callers run this before
            // reading SelectedKeys[0] from recName and recDescription.
            this.recName.ReadFromPost = true;
            this.recDescription.ReadFromPost = true;
            this.gGridReceiversDetails.LoadRenderingStructure();
            
        }

        /// <summary>
        /// Serializes the posted data.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private string SerializePostedData(string message)
        {
            SerializableReceiver sar = new SerializableReceiver();
            
            // Falls back to -1 for a non-numeric id, because TryParse leaves 0 on failure; for
            // example "abc" gives -1 and "12" gives 12.
            int recID = -1;

            if (!int.TryParse(Request.Form.Get("wdeRecordId").ToString(), out recID))
            {
                recID = -1;
            }

            // The first selected key of each input is taken as its current text value.
            String recNameValue = this.recName.SelectedKeys[0].ToString();
            String recDescriptionValue = this.recDescription.SelectedKeys[0].ToString();

            sar.wdeRecordId = recID;
            sar.recName = recNameValue;
            sar.recDescription = recDescriptionValue;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            ReceiverMessageRenderer renderer = new ReceiverMessageRenderer();

            renderer.result = message;
            renderer.submitted_data = sar;

            // Produces JSON with result and submitted_data, e.g. result error_on_save with
            // submitted_data holding wdeRecordId 12 and the posted name and description.
            return serializer.Serialize(renderer);
        }


        /// <summary>
        /// The processes the DirectActions.
        /// </summary>
        private void ActionProcess()
        {
            bool error = false;
            string errorText = string.Empty;


            IRecipientsManager mgr = RecipientsManager.Instance;

            IList<IReceiver> listOfReceivers = mgr.GetAllReceivers(this.SessionHelper.LanguageID.Value);

            string action = Request.Form.Get("wdeUserAction");

            // Unlike SerializePostedData, this parses strictly, so a non-numeric wdeRecordId
            // throws here instead of becoming -1.
            int recID = int.Parse(Request.Form.Get("wdeRecordId").ToString());

            // The action is lower-cased and trimmed, so "Saving " matches saving; any value other
            // than saving or deleting does nothing.
            switch (StringHelper.ToLowerInvariant(action.ToString()).Trim())
            {
                case "saving":
                    this.ReadPostedData();

                    IReceiver recEntry;

                    // A positive id loads the existing receiver; zero or a negative id such as -1
                    // creates a new one.
                    if (recID > 0)
                    {
                        recEntry = mgr.GetReceiver(recID, this.SessionHelper.LanguageID.Value);
                    }
                    else
                    {
                        recEntry = mgr.CreateNewReceiver(this.SessionHelper.LanguageID.Value);
                    }

                    // In this method error true means the name is non-blank and the save may go
                    // ahead, while false means a validation or save failure; a name of only spaces
                    // counts as blank and yields the dictionary message instead.
                    if ((this.recName.SelectedKeys[0].ToString() != null) && (this.recName.SelectedKeys[0].ToString().Trim().Length > 0))
                    {
                        error = true;

                        recEntry.Name = this.recName.SelectedKeys[0].ToString();
                        recEntry.Description = this.recDescription.SelectedKeys[0].ToString();
                        
                    }
                    else
                    {
                        error = false;
                        errorText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1146);
                    }

                    // RecordId starts at -1 and is replaced with the receiver's ID only after
                    // SaveReceiver returns, so the client gets -1 for every failed save.
                    this.gcsConnector.RecordId = "-1";

                    if (error)
                    {
                        try
                        {
                            mgr.SaveReceiver(recEntry);
                            this.gcsConnector.RecordId = recEntry.ID.ToString();

                            // The activity log entry is written only after a successful save and
                            // carries the receiver's name.
                            ActivityLoggingManager.Instance.SaveData(this._userNameForLogging, this._groupNameForLogging, ActivityFunctionalityEnumeratedAction.SAVE, recEntry.Name);

                        }
                        catch (Ixvoto.Common.BusinessLayerException exBusiness)
                        {
                            error = false;
                            // A business exception with both dictionary ids is shown as localized
                            // text; otherwise its raw message is used.
                            if ((exBusiness.DictionaryLabelId != null) && (exBusiness.DictionaryModuleId != null))
                            {
                                errorText = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)exBusiness.DictionaryModuleId, (int)exBusiness.DictionaryLabelId);
                            }
                            else
                            {
                                errorText = exBusiness.Message;
                            }
                        }
                        catch (Exception ex)
                        {
                            error = false;
                            errorText = ex.Message;
                        }
                    }

                    // Every failure path ends here: the message is shown, the action is echoed as
                    // saving, and the posted values go back with result error_on_save.
                    if (!error)
                    {
                        this.genMessage.Text = errorText;
                        this.gcsConnector.UserAction = "saving";

                        this.gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                    }
                    break;
                case "deleting":
                    // The receiver is loaded before deletion so its name is still available for
                    // the activity log entry written after DeleteReceiver.
                    IReceiver recEntryToDelete = mgr.GetReceiver(recID, this.SessionHelper.LanguageID.Value);
                    string receiverName = recEntryToDelete.Name;

                    try
                    {
                        mgr.DeleteReceiver(recID);
                        ActivityLoggingManager.Instance.SaveData(this._userNameForLogging, this._groupNameForLogging, ActivityFunctionalityEnumeratedAction.RECIPIENTS, receiverName);


                    }
                    catch (BusinessLayerException exBusiness)
                    {
                        if (exBusiness.DictionaryLabelId != null)
                        {
                            this.genMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (int)exBusiness.DictionaryModuleId, (int)exBusiness.DictionaryLabelId);
                        }
                        else
                        {
                            this.genMessage.Text = exBusiness.Message;
                        }

                        // On a failed delete the client gets deleting with the record id; on
                        // success gcsConnector is not touched.
                        this.gcsConnector.UserAction = "deleting";
                        this.gcsConnector.RecordId   = recID.ToString();
                        
                    }
                    catch (Exception ex)
                    {
                        this.genMessage.Text = ex.Message;
                        this.gcsConnector.UserAction = "deleting";
                        this.gcsConnector.RecordId   = recID.ToString();
                        
                    }

                    break;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The session user, if any, supplies the names used for activity logging.
            IUser user = (IUser)Session["WebUser"];
            if (user != null)
            {
                this._userNameForLogging = user.Name;
                this._groupNameForLogging = user.UserGroupName;
            }

            // Maps client-side keys to the form element ids the connector uses, the same names as
            // the SerializableReceiver fields, HTML-encoded before it is handed to the connector.
            this.gcsConnector.RecordStruct = HttpContext.Current.Server.HtmlEncode("{ recid:\"wdeRecordId\", name:\"recName\", description:\"recDescription\" }");


            if (this.IsPostBack)
			{
                // While data acquisition is STOPPED no save or delete runs; every postback,
                // whether saving or deleting, is answered as a failed save with dictionary message
                // 431 and the posted values echoed back.
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == DataAcquisitionStatus.STOPPED)
                {
                    this.genMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 431);
                    this.gcsConnector.UserAction = "saving";
                    
                    ReadPostedData();
                    
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }
			}

            // The grid calls ReceiverToSerialize on each object to get its row data.
            GenericGrid.GetObjectToSerialize transformator = new GenericGrid.GetObjectToSerialize(ReceiverToSerialize);
            this.gGridReceivers.objectTransformator = transformator;

            // Receivers are copied one by one because IList<IReceiver> does not convert to
            // IList<object>; this runs after any action, so the list reflects a successful save or
            // delete.
            IList<object> receivers = new List<object>();

            IRecipientsManager mgr = RecipientsManager.Instance;
            IList<IReceiver> listOfReceivers = mgr.GetAllReceivers(this.SessionHelper.LanguageID.Value);

            foreach (IReceiver receiver in listOfReceivers)
            {
                receivers.Add(receiver);
            }

            gGridReceivers.ObjectList = receivers;

			// Labels are set on every load, postback or not.
			this.SetLabels();
		}

        protected override void SetLabels()
		{
            ReceiversListTitle.InnerText           = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 49);
            colReceiverName.HeaderText          = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 196);
			colReceiverDescription.HeaderText	= DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 480);

            ReceiverDetailsTitle.InnerText      = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 556);
			// The name label gets an asterisk, matching the save rule that rejects a blank name.
			lblName.Label						= DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 196) + "*";
            lblDescription.Label                = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 480);
            gGridReceivers.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1158);
		}

        protected override void SetImages()
		{
		}

        /// <summary>
        /// Builds three breadcrumb levels, reading the culture from Session["UserCultureCode"]
        /// rather than the SessionHelper.CultureCode used elsewhere on this page.
        /// </summary>
        protected override void SetTitle()
		{

            // sSetting
            PageTitle1.AddLevel(Dictionary.DictionaryFacade.GetDictionaryItem((String)Session["UserCultureCode"], 1, 1039));
            // sReceivers
            PageTitle1.AddLevel(Dictionary.DictionaryFacade.GetDictionaryItem((String)Session["UserCultureCode"], 1, 49));
            // sReceivers
            PageTitle1.AddLevel(Dictionary.DictionaryFacade.GetDictionaryItem((String)Session["UserCultureCode"], 1, 49));
		}

        /// <summary>
        /// Receiver serializer method. It transforms a Receiver object to a SerializableReceiver.
        /// </summary>
        /// <param name="o">Object containing the receiver details.</param>
        /// <returns>Object containing the data needed by the Web page in a serializable format.</returns>
        private static object ReceiverToSerialize(object o)
        {
            // The cast holds because Page_Load puts only IReceiver objects into the grid's
            // ObjectList; any other type would throw InvalidCastException.
            IReceiver receiver = (IReceiver)o;
            SerializableReceiver ctDetails = new SerializableReceiver();

            ctDetails.wdeRecordId = receiver.ID;
            ctDetails.recName = receiver.Name;
            ctDetails.recDescription = receiver.Description;

            return ctDetails;
        }
	}
}
