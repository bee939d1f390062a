/*
 * Provides a settings page that lists receivers' delivery routes and adds, edits or deletes a
 * single route. Page_Load takes the session user's name and group for activity logging, builds the
 * availability HTML and describes the client record layout to the connector. On postback it either
 * refuses with a message when data acquisition is stopped, or runs ActionProcess, which acts on
 * the posted wdeUserAction through RecipientsManager. When a save fails, SerializePostedData turns
 * the posted fields back into JSON tagged "error_on_save". After that, the routes grid gets all
 * receivers, with RouteToSerialize as its transformator, and the receiver and route type dropdowns
 * are filled.
 */
namespace Ixvoto.Presentation.Web.Settings {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Collections.Generic;
	using System.Text;
	using Ixvoto.BusinessObjects;
	using Ixvoto.BusinessObjects.Authentication;
	using Ixvoto.Presentation.Web.Common;
	using Ixvoto.Presentation.Web.UC;
	using Ixvoto.Dictionary;
	using Ixvoto.Common;
	using Ixvoto.Business;
	using Ixvoto.Business.Interfaces;
	using Ixvoto.Renvora.Presentation.Web.UC;
	using System.Collections;
	using System.Web.Script.Serialization;

	public class Recipients_Routes : WebPage {
		#region Constructor
		
		public Recipients_Routes()
		{
		}
		#endregion Constructor

		#region Variables
		/// <summary>
		/// Stays empty when the session has no "WebUser"; both logging fields are passed to
		/// ActivityLoggingManager.SaveData after a save or delete.
		/// </summary>
		private string _userNameForLogging = String.Empty;
		private string _groupNameForLogging = String.Empty;
		#endregion Variables

		#region Controls
		
		protected ToolBar ToolBar1;
		protected Ixvoto.Presentation.Web.UC.GeneralMessage genMessage;

		protected System.Web.UI.HtmlControls.HtmlGenericControl RoutesListTitle;
		protected GenericGrid gGridRoutes;
		protected Ixvoto.Presentation.Web.UC.GenericContainer RoutesListGroupedByRecipients;
		protected Ixvoto.Presentation.Web.UC.GenericText lcolReceiverName;
        protected Ixvoto.Presentation.Web.UC.GenericText lcolRoutes;
        protected Ixvoto.Presentation.Web.UC.GenericText lcolRouterType;
        protected Ixvoto.Presentation.Web.UC.GenericText lcolAddress;
        /// <summary>
        /// Carries RecordStruct, RecordId, UserAction and UserActionResult from the server code
        /// back to the client side.
        /// </summary>
        protected GenericClientServerConnector gcsConnector;
        protected System.Web.UI.HtmlControls.HtmlGenericControl routeDetailsTitle;
		protected GenericGrid gGridRouteDetail;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer2;
        protected Ixvoto.Presentation.Web.UC.GenericCheckBox decEnabled;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer3;
        protected Ixvoto.Presentation.Web.UC.GenericText detReceiver;
        protected Ixvoto.Presentation.Web.UC.GenericSelect decReceiver;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer4;
        protected Ixvoto.Presentation.Web.UC.GenericText detRouteType;
        protected Ixvoto.Presentation.Web.UC.GenericSelect decRouteType;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer5;
        protected Ixvoto.Presentation.Web.UC.GenericText detAddress;
        protected Ixvoto.Presentation.Web.UC.GenericTextBox decAddress;
        protected Ixvoto.Presentation.Web.UC.GenericContainer GenericContainer6;
        protected Ixvoto.Presentation.Web.UC.GenericText detDescription;
        protected Ixvoto.Presentation.Web.UC.GenericTextArea decDescription;
        protected System.Web.UI.HtmlControls.HtmlGenericControl routeAvailabilityTitle;
        /// <summary>
        /// Receives the raw HTML string built by renderAvailabilitySection; the string is assigned
        /// as is.
        /// </summary>
        protected System.Web.UI.WebControls.Literal routeAvailbilityContent;
        protected SubtabMenuRecipients SubtabMenuRecipients1;

        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        #endregion Controls

		#region Methods

        /// <summary>
        /// Makes the detail controls take their values from the posted form, so their SelectedKeys
        /// hold what the user submitted. Call it before reading SelectedKeys in the save path and
        /// before SerializePostedData.
        /// </summary>
        private void ReadPostedData()
        {
            decEnabled.ReadFromPost = true;
            decAddress.ReadFromPost = true;
            decDescription.ReadFromPost = true;
            decReceiver.ReadFromPost = true;
            decRouteType.ReadFromPost = true;
            gGridRouteDetail.LoadRenderingStructure();
        }

        /// <summary>
        /// Rebuilds the submitted route as a SerializableRoute, pairs it with message in a
        /// RouteActionsMessageRenderer and returns it as JSON. This lets a failed submission be
        /// sent back together with the values the user entered.
        /// </summary>
        private string SerializePostedData(string message)
        {
            System.Collections.Generic.List<string> lSelectedKeys = null;

            SerializableRoute s = new SerializableRoute();
            int recordId = -1;
            // A posted record id that is not an integer becomes -1 rather than failing.
            if(!Int32.TryParse(Request.Form.Get("wdeRecordId").ToString(), out recordId))
            {
                recordId = -1;
            }
            
            s.wdeRecordId = recordId;
            // Each control's first selected key is its value; decReceiver's key is parsed with
            // Int32.Parse, so it must be an integer here.
            s.decAddress =  decAddress.SelectedKeys[0];
            s.decDescription =  decDescription.SelectedKeys[0];
            s.decReceiver = Int32.Parse(decReceiver.SelectedKeys[0]);
            s.decRouteType = decRouteType.SelectedKeys[0];
            // The checkbox counts as checked when its own id, "decEnabled", is among its selected
            // keys.
            s.decEnabled = decEnabled.SelectedKeys.Contains("decEnabled");
            // If radioAvailabilities was not posted, both flags stay false.
            s.radioAlways = (Request.Form["radioAvailabilities"] == "radio_always");
            s.radioOnRules = (Request.Form["radioAvailabilities"] == "radio_onrules");
            

            // Rule ids are collected only in on-rules mode; a missing or whitespace-only
            // chkOnRules leaves chkOnRules as an empty list.
            if (s.radioOnRules)
            {
                string checkedonrules = Request.Form["chkOnRules"];
                if(checkedonrules != null
                &&  checkedonrules.Trim().Length>0)
                {
                    // Same-named checkboxes post as one comma-separated value, e.g. "3,7" gives
                    // two selected entries with ids 3 and 7.
                    string[] checkedonrulesSplit = checkedonrules.Split(',');
                    for (int i = 0; i < checkedonrulesSplit.Length; i++)
                    {
                        SerializableOnRulesAvailability a = new SerializableOnRulesAvailability();
                        a.OnRulesAvailabilityID = Int32.Parse(checkedonrulesSplit[i]);
                        a.IsSelected = true;
                        s.chkOnRules.Add(a);
                    }
                }
            }
            JavaScriptSerializer s2 = new JavaScriptSerializer();

            RouteActionsMessageRenderer result = new RouteActionsMessageRenderer();
            result.result = message;
            result.submitted_data = s;
            return s2.Serialize(result);
        }

        /// <summary>
        /// Acts on the posted wdeUserAction, lowercased and trimmed: "saving" adds or updates a
        /// route, "deleting" removes one, and any other value does nothing. wdeRecordId is parsed
        /// with Int32.Parse, so it must be an integer for every action.
        /// </summary>
        private void ActionProcess()
        {
            int recipientId = 0;
            string routeTypeId = "0";
            System.Collections.Generic.List<string> lSelectedKeys = null;
            IRecipientsManager recipientManager = RecipientsManager.Instance;

            
            String action = Request.Form.Get("wdeUserAction");
            Int32 deliveryRouteId = Int32.Parse(Request.Form.Get("wdeRecordId").ToString());
            IReceiver receiverSelected = null;
            IRoute routeToSave = null;


            switch (StringHelper.ToLowerInvariant(action.ToString()).Trim())
			{
			    // Each validation step below is guarded by canISaveTheRecord. The first failure
			    // sets errorMessage and skips the remaining steps, so usually only the first
			    // problem is reported.
			    case "saving":
			            ReadPostedData();
			
			            String errorMessage = string.Empty;
			            bool canISaveTheRecord = true;
			            
			            #region Retrieve Data
			
			            lSelectedKeys = this.decReceiver.SelectedKeys;
			            // A blank, non-numeric or -1 receiver key, or a receiver GetReceiver does
			            // not find, leaves receiverSelected null and fails the check below with
			            // message 1146.
			            if (lSelectedKeys.Count > 0 && lSelectedKeys[0] != null && lSelectedKeys[0].Trim().Length > 0)
			            {
			                if(Int32.TryParse(lSelectedKeys[0], out recipientId) == false)
			                    {
			                            canISaveTheRecord = false;
			                            errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146);
			                    }
			                else
                            {
                                if (recipientId != -1)
                                {
                                    receiverSelected = recipientManager.GetReceiver(recipientId, (int)SessionHelper.LanguageID);
                                }
                            }
			            }
			            if (receiverSelected == null)
			            {
							canISaveTheRecord = false;
							errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146);
			            }
			            #endregion 


			            #region Prepare data

			if (canISaveTheRecord)
			{
			    // Zero or negative id means add: CreateNewRoute makes the route for the chosen
			    // receiver. It is appended to that receiver's Routes so SaveReceiver persists it
			    // with the receiver.
			    if (deliveryRouteId <= 0)//Case of ADD a new route
			    {
			        routeToSave = recipientManager.CreateNewRoute(recipientId, (int)SessionHelper.LanguageID);
			        receiverSelected.Routes.Add(routeToSave);
			    }
			    else//Case of MODIFY a route
			    {

			        // Editing cannot move a route to another receiver: if the stored parent
			        // differs from the selected receiver, the save is refused with message 1287.
			        int parentReceiverId = recipientManager.GetRoute(deliveryRouteId, (int)SessionHelper.LanguageID).ParentReceiverID;
			        if (parentReceiverId != recipientId)//Cannot modify the parent receiver
			        {
			            canISaveTheRecord = false;
			            errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1287);
			        }
			        else
			        {
			            // The route is taken from the receiver's own Routes collection, so the
			            // edits below change the object that SaveReceiver writes.
			            foreach (IRoute r in receiverSelected.Routes)
			            {
			                if (r.ID == deliveryRouteId)
			                {
			                    routeToSave = r;
			                    break;
			                }
			            }
			        }
			    }
			}
			            
						if (canISaveTheRecord)
						{
						    // Address is required and stored trimmed; a blank one refuses the save
						    // with 1146.
						    lSelectedKeys = this.decAddress.SelectedKeys;
						    if (lSelectedKeys.Count > 0 && lSelectedKeys[0] != null && lSelectedKeys[0].Trim().Length > 0)
						    {
						        routeToSave.Address = lSelectedKeys[0].Trim();
						    }
						    else
						    {
						        canISaveTheRecord = false;
						        errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146); ;

						    }
						}
			            if (canISaveTheRecord)
			            {
			                // Description is optional; blank input is stored as an empty string.
			                lSelectedKeys = this.decDescription.SelectedKeys;
							if (lSelectedKeys.Count > 0 && lSelectedKeys[0] != null && lSelectedKeys[0].Trim().Length > 0)
							{
								routeToSave.Description = lSelectedKeys[0].Trim();
							}
							else
							{
								routeToSave.Description = string.Empty;
							}
			            }

			            if (canISaveTheRecord)
			            {
			                routeToSave.Enabled = this.decEnabled.SelectedKeys.Contains("decEnabled");
						}


			            if (canISaveTheRecord)
			            {
							lSelectedKeys = this.decRouteType.SelectedKeys;
			                int selectedRouteType;
							// The route type key must parse as an integer; the placeholder -1
							// clears Type and refuses the save, as does a blank or non-numeric
							// key.
							if (lSelectedKeys.Count > 0 && lSelectedKeys[0] != null && lSelectedKeys[0].Trim().Length > 0 && int.TryParse(lSelectedKeys[0],out selectedRouteType))
							{
                                routeTypeId = selectedRouteType.ToString();
                                if (routeTypeId != "-1")
                                {
                                    routeToSave.Type = RecipientsManager.Instance.GetRouteType(routeTypeId, (int)SessionHelper.LanguageID);
                                }
                                else
                                {
                                    routeToSave.Type = null;
                                    canISaveTheRecord = false;
                                    errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146);
                                }
							}
							else
							{
							    canISaveTheRecord = false;
							    errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146);
							}
						}

			            if (canISaveTheRecord)
			            {
			                // An availability choice is required. Choosing on-rules also needs at
			                // least one checked rule, otherwise message 1200 is shown.
			                String availabilitiesIdSelected = this.Request.Form["radioAvailabilities"];
			                String availabilitiesOnRulesIdsSelected = this.Request.Form["chkOnRules"];
			                
			                if (availabilitiesIdSelected == null)
			                {
			                    canISaveTheRecord = false;
			                    errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1146);
			                }
			                else if (availabilitiesIdSelected == "radio_onrules" && availabilitiesOnRulesIdsSelected == null)
			                {
			                    canISaveTheRecord = false;
			                    errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1200);
			                }

			                if (canISaveTheRecord)
			                {
			                    // Existing availabilities are cleared first, so the posted choice
			                    // replaces them instead of merging with them.
			                    routeToSave.Availabilities.Clear();
                                if (availabilitiesIdSelected == "radio_always")
                                {
			                        // "Always" is stored as the single availability from
			                        // GetAvailabilityOfTypeAlways; if none exists, the save fails
			                        // with message 1201.
			                        IAvailability aAlways = recipientManager.GetAvailabilityOfTypeAlways();
                                    if (aAlways != null)
                                    {
                                        routeToSave.Availabilities.Add(aAlways);
                                    }
                                    else
                                    {
                                        canISaveTheRecord = false;
                                        errorMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1201);
                                    }
			                    }
			                    else
			                    {
                                    #region ON RULES creates ON RULES AVAILABILITY -----
                                    // Each comma-separated rule id is parsed and its availability
                                    // looked up with GetAvailability, then added to the route.
                                    string[] onRulesSplit = availabilitiesOnRulesIdsSelected.Split(',');
			                        for (int i = 0; i < onRulesSplit.Length; i++)
			                        {
                                        routeToSave.Availabilities.Add(recipientManager.GetAvailability(Int32.Parse(onRulesSplit[i])));
				                    }
			                    }

                                    #endregion -----
			                }
			            }

                        #endregion Prepare data
                        
			// On success the connector gets the route's ID, read before SaveReceiver runs; on any
			// failure it gets "-1".
			if (canISaveTheRecord)
			{
			    gcsConnector.RecordId = routeToSave.ID.ToString();
			}
			else
			{
			    gcsConnector.RecordId = "-1";
			}

			if (canISaveTheRecord)
			{
			    try
			    {
			        // The whole receiver is saved, including its route changes. The activity is
			        // logged with the Create action for both add and edit, using the route's
			        // description.
			        recipientManager.SaveReceiver(receiverSelected);
			        ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.Create, routeToSave.Description);
			    }
			    catch (Exception ex)
			    {
			        // A persistence exception turns into a failed save, and its message becomes
			        // the error text.
			        canISaveTheRecord = false;
			        errorMessage = ex.Message;
			    }
			}

			// On any failure the message is shown and the posted values are echoed back as JSON
			// tagged "error_on_save", so the client can restore the form.
			if (canISaveTheRecord == false)
			{
			    genMessage.Text = errorMessage;
			    gcsConnector.UserAction = "saving";
			    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
			}
						break;
			    case "deleting":
			            #region Delete Action
			            // The owning receiver is found through the route's ParentReceiverID. The
			            // route is then located in that receiver's Routes, removed, and the
			            // receiver saved.
			            receiverSelected = recipientManager.GetReceiver(recipientManager.GetRoute(deliveryRouteId, (int)SessionHelper.LanguageID).ParentReceiverID, (int)SessionHelper.LanguageID);
			            foreach (IRoute r in receiverSelected.Routes)
			            {
			                if (r.ID == deliveryRouteId)
			                {
			                    routeToSave = r;
			                    break;
			                }
			            }

			            // The description is read before removal so the delete log entry can still
			            // name the route.
			            string routeDescription = routeToSave.Description;
			            receiverSelected.Routes.Remove(routeToSave);
			            try
			            {
			               recipientManager.SaveReceiver(receiverSelected);
			               ActivityLoggingManager.Instance.SaveData(_userNameForLogging, _groupNameForLogging, ActivityFunctionalityEnumeratedAction.Delete, routeDescription);
			            }
			            catch (Exception ex)
			            {
			                // On failure the error is shown and the connector is told the
			                // "deleting" action and the record id that was not removed.
			                genMessage.Text = ex.Message;
			                gcsConnector.UserAction = "deleting";
			                gcsConnector.RecordId = deliveryRouteId.ToString();
			            }
						break;
			            #endregion Delete Action
			            
               }
            }

        /// <summary>
        /// Builds the availability table row as HTML. It has a dictionary label header, two radios
        /// and a nested table with one checkbox per OnRules availability. The radio values
        /// "radio_always" and "radio_onrules" and the checkbox name "chkOnRules" are the same
        /// strings ActionProcess and SerializePostedData read from the form.
        /// </summary>
        private void renderAvailabilitySection()
        {
            IRecipientsManager recipientManager = RecipientsManager.Instance;
            StringBuilder sb = new StringBuilder();
            // Placeholders: {0} is the element id "chkOnRules_<id>", {1} the availability id
            // posted as the value, and {2} the HTML-encoded description.
            string xCheckedTemplate = @"<tr><td><input name=""chkOnRules"" id=""{0}"" type=""checkbox"" value=""{1}"" /></td><td><label>{2}</label></td></tr>";
            sb.Append("<tr>");
            sb.Append("<th>");
            sb.AppendFormat("<label>{0}</label>",DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1190));
            sb.Append("</th>");
            sb.Append("<td>");
                sb.Append("<table class=\"optsgroup\">");
                    sb.Append("<tbody>");
                        sb.AppendFormat("<tr><td><input name=\"radioAvailabilities\" id=\"radioAlways\" type=\"radio\" value=\"radio_always\" /></td><td><label>{0}</label></td></tr>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.Common, 202));
                        sb.AppendFormat("<tr><td><input name=\"radioAvailabilities\" id=\"radioOnRules\" type=\"radio\" value=\"radio_onrules\" /></td><td><label>{0}</label></td></tr>", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 177));
                        sb.Append("<tr><td></td><td>");                            
                            sb.Append("<table class=\"optsgroup\">");
                                sb.Append("<tbody>");
                                    IList<IAvailability> availabilities = recipientManager.GetAllAvailabilities();
                                    foreach (IAvailability a in availabilities)
                                    {
                                        // Only OnRules availabilities become checkboxes; the
                                        // always case is covered by the radioAlways button.
                                        if (a.Type == RouteAvailabilityType.OnRules)
                                        {
                                            sb.AppendFormat(xCheckedTemplate, "chkOnRules_" + a.ID.ToString(), a.ID, HttpUtility.HtmlEncode(a.Description));
                                        }
                                    }
                                sb.Append("</tbody>");
                            sb.Append("</table>");
                        sb.Append("</td></tr>");
                    sb.Append("</tbody>");
                sb.Append("</table>");
            sb.Append("</td></tr>");
            this.routeAvailbilityContent.Text = sb.ToString();
        }
		#endregion Methods

		#region EventHandlers
		
		/// <summary>
		/// Order matters here. The availability HTML and record layout are set first, then a
		/// postback is handled. Only after that are the grid and dropdown lists loaded, so they
		/// show the state after any save or delete just done.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            IUser refSessionCurrentUser = (IUser)Session["WebUser"];
            if (refSessionCurrentUser != null)
            {
                _userNameForLogging = refSessionCurrentUser.Name;
                _groupNameForLogging = refSessionCurrentUser.UserGroupName;
            }

            renderAvailabilitySection();
            // Maps each client record field to a control id. chkOnRules maps to a list whose subid
            // and subvalue match the field names of SerializableOnRulesAvailability.
            gcsConnector.RecordStruct = Server.HtmlEncode(@"{recid:""wdeRecordId"",receiver:""decReceiver"", enabled:""decEnabled"", address:""decAddress"", description:""decDescription"" , routeType:""decRouteType"", radioAlways:""radioAlways"", radioOnRules:""radioOnRules"", ""chkOnRules"":{subid:""OnRulesAvailabilityID"", subvalue:""IsSelected"" }     }");

            if (IsPostBack)
            {
                // While data acquisition is stopped, any postback, delete included, is answered as
                // a failed "saving" with message 431 and the posted data echoed back;
                // ActionProcess does not run.
                if (SupervisorManager.Instance.GetDataAcquisitionStatus() == Ixvoto.Enums.DataAcquisitionStatus.Stopped)
                {
                    genMessage.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 431);
                    gcsConnector.UserAction = "saving";
                    this.ReadPostedData();
                    gcsConnector.UserActionResult = SerializePostedData("error_on_save");
                }
                else
                {
                    ActionProcess();
                }
            }

            

            GenericGrid.GetObjectToSerialize getObjectToSerialiseRss = new GenericGrid.GetObjectToSerialize(RouteToSerialize);

            gGridRoutes.objectTransformator = getObjectToSerialiseRss;
            IList<object> lObjectsToAddToGrid = new List<object>();
            IRecipientsManager recipientManager = RecipientsManager.Instance;
            IList<IReceiver> receivers = recipientManager.GetAllReceivers((int)SessionHelper.LanguageID);
            foreach (IReceiver r in receivers)
            {
                lObjectsToAddToGrid.Add(r);
            }
            gGridRoutes.ObjectList = lObjectsToAddToGrid;
            // The same list of receivers backs the receiver dropdown. The cast succeeds because
            // the list was created as a List<object>.
            this.decReceiver.AvailableList = (List<object>)lObjectsToAddToGrid;
            List<Object> routeType = new List<object>();
            IList<IRouteType> routeTypes = recipientManager.GetAllRouteTypes((int)SessionHelper.LanguageID);
            foreach (IRouteType rt in routeTypes)
            {
                routeType.Add(rt);
            }
            this.decRouteType.AvailableList = routeType;

			SetLabels();
			// The enabled checkbox is set to checked on every load.
			decEnabled.Selected = true;
		}

		/// <summary>
		/// Sets the grid column headers, section titles, detail field labels and the empty-grid
		/// message from dictionary entries in the session culture.
		/// </summary>
		protected override void SetLabels()
		{
            RoutesListTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.StaticText, 24);
            lcolReceiverName.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 461);
            lcolAddress.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 176);
            lcolRouterType.HeaderText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.Common, 93);
            
            routeAvailabilityTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1190);
            


			routeDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 556);
            decEnabled.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 102);
            detReceiver.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 461);
            detRouteType.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.Common, 93);
            detAddress.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 176);
            detDescription.Label = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 480);
            this.gGridRoutes.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1158);
		}

		protected override void SetImages()
		{
		}

		/// <summary>
		/// Adds three title levels, in order, from dictionary entries in the session culture.
		/// </summary>
		protected override void SetTitle()
		{
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 1039));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.RecipientsManagement, 49));
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryTable.StaticText, 24));
		}

		#endregion EventHandlers

        

        /// <summary>
        /// Converts an IRoute into a SerializableRoute for the grid; route.Type must be non-null,
        /// since its ID is read. With no availabilities both radio flags are false. An Always
        /// availability anywhere sets radioAlways; otherwise radioOnRules is set. For example,
        /// availabilities [OnRules 4, Always] give radioAlways true and chkOnRules holding only id
        /// 4.
        /// </summary>
        static Object RouteToSerialize(Object o)
        {
            IRoute route = (IRoute)o;

            SerializableRoute serR = new SerializableRoute();

            serR.wdeRecordId = route.ID;
            serR.decAddress  = route.Address;
            serR.decDescription = route.Description;
            serR.decEnabled = route.Enabled;
            serR.decReceiver = route.ParentReceiverID;
            serR.decRouteType = route.Type.ID.ToString();

            
            serR.radioAlways = false;
            serR.radioOnRules = false;
            if (route.Availabilities.Count > 0)
            {
                serR.radioAlways = false;
                serR.radioOnRules = true;
                foreach (IAvailability a in route.Availabilities)
                {
                    if (a.Type == RouteAvailabilityType.Always)
                    {
                            serR.radioAlways = true;
                            serR.radioOnRules = false;
                        break;;
                    }
                }
            }

            // chkOnRules lists every OnRules availability of the route, whichever radio flag was
            // chosen above.
            foreach (IAvailability a in route.Availabilities)
            {
                if (a.Type == RouteAvailabilityType.OnRules)
                {
                        SerializableOnRulesAvailability serOnRules = new SerializableOnRulesAvailability();
                        serOnRules.OnRulesAvailabilityID = a.ID;
                        serOnRules.IsSelected = true;
                        serR.chkOnRules.Add(serOnRules);
                    }
                }
            

            return serR;
        }
	}
}
