/*
 * Serves a page where the user picks instruments in the network table, chooses a standard or
 * extended command and sends it through the command manager, then sees a result text for each
 * instrument. Every request reads the session user for activity logging, attaches the toolbar
 * handler, writes the client script and binds the full network structure; the first request also
 * fills the labels and the standard command list. The click handlers validate the selection, split
 * the chosen value (such as "2-1") on '-' and pass the parts to ExecuteCommands, which rebinds the
 * table with the results. Page_PreRender runs last and rebuilds the extended command list from the
 * ids the selected networks report, enabling its button only when at least one id came back.
 */
namespace Ixvoto.Presentation.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Authentication;
    using Ixvoto.Dictionary;
    using Ixvoto.Presentation.Common;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Renvora.Common;
    using Ixvoto.Renvora.Presentation.Common;
    using Ixvoto.Renvora.Presentation.Web.UC;
    using Ixvoto.Trace;
    using Infra = Ixvoto.Business;

    /// <summary>
    /// Page that sends standard and extended commands to the instruments of the selected networks.
    /// </summary>
    public partial class Commands : WebPage
    {
        /// <summary>
        /// Name of the user, used for activity recording.
        /// </summary>
        private string _userNameForLogging = string.Empty;

        /// <summary>
        /// Name of the user group of the user, used for activity recording.
        /// </summary>
        private string _groupNameForLogging = string.Empty;

        #region Controls

        /// <summary>
        /// UpdateProgress control declaration.
        /// </summary>
        protected UpdateProgress updateProgress;

        /// <summary>
        /// UpdatePanel control declaration.
        /// </summary>
        protected UpdatePanel updatePanel;

        /// <summary>
        /// NetworkTable declaration.
        /// </summary>
        protected Ixvoto.Renvora.Presentation.Web.UC.NetworkTable NetworkTable1;

        /// <summary>
        /// ScriptManager declaration.
        /// </summary>
        protected ScriptManager scriptManager;

        /// <summary>
        /// scriptContent declaration.
        /// </summary>
        protected Literal scriptContent;

        /// <summary>
        /// lblCommands declaration.
        /// </summary>
        protected Label lblCommands;

        /// <summary>
        /// commandList declaration.
        /// </summary>
        protected RadioButtonList commandList;

        /// <summary>
        /// cmdFooterUpdatePanel declaration.
        /// </summary>
        protected UpdatePanel cmdFooterUpdatePanel;

        /// <summary>
        /// cmdSelectionError declaration
        /// </summary>
        protected Label cmdSelectionError;

        /// <summary>
        /// execute declaration.
        /// </summary>
        protected Button execute;

        /// <summary>
        /// ExtendedCommands declaration
        /// </summary>
        protected Label ExtendedCommands;

        /// <summary>
        /// extendedCommandList declaration
        /// </summary>
        protected RadioButtonList extendedCommandList;

        /// <summary>
        /// extFooterUpdatePanel declaration
        /// </summary>
        protected UpdatePanel extFooterUpdatePanel;

        /// <summary>
        /// extSelectionError declaration
        /// </summary>
        protected Label extSelectionError;

        /// <summary>
        /// extendedExecute declaration
        /// </summary>
        protected Button extendedExecute;

        /// <summary>
        /// Toolbar1 declaration
        /// </summary>
        protected ToolBar ToolBar1;


        /// <summary>
        /// Represents the initial page title.
        /// </summary>
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// _waitingText declaration.
        /// </summary>
        protected string _waitingText;
        #endregion

        #region MainBody
        
        /// <summary>
        /// Page_Load is executed on every request of the page.
        /// It stores the user data for activity logging, wires the toolbar, creates the client script and binds the network table.
        /// On the first request the labels and images are set, on a postback the error labels are cleared.
        /// </summary>
        /// <param name="sender">Sender indicates the object (in this case a page) which has sent this event.</param>
        /// <param name="e">EventAgrs parameter is a standard parameter which pass any event specific 
        /// arguments to the subroutine that responds to an event.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session entry is cast directly, so a value of another type stored under
            // "WebUser" throws here. A missing entry leaves both logging names empty, and
            // commandSuccededLogWrite then saves its entries with an empty user and group.
            IUser iUser = (IUser)this.Session["WebUser"];
            if (iUser != null)
            {
                _userNameForLogging = iUser.Name;
                _groupNameForLogging = iUser.UserGroupName;
            }

            // Event subscriptions are not kept between requests, so the toolbar handler is
            // attached again on every request, including postbacks, so that a toolbar click posted
            // in this request finds a handler.
            ToolBar1.ButtonClick += new ButtonClickEventHandler(this.PageToolbar1_ButtonClick);

            // The script embeds the current client ids of both execute buttons, so it is rebuilt
            // and written into the literal on every request rather than only on the first.
            this.CreateClientScript();

            // The whole structure is bound on each request. The select, unselect and execute paths
            // bind again later in the same request with their own data, and the last bind is the
            // one rendered. GetNetworkStructure throws rather than redirects when the service is
            // unreachable, so a failure here ends the request with that exception.
            this.BindNetworkTable(this.GetNetworkStructure());

            // Labels and the standard command items are set only on the first request. SetLabels
            // adds the items with Items.Add, so calling it again would append a second set to any
            // items the list still holds.
            if (!this.IsPostBack)
            {
                this.SetLabels();
                this.SetImages();
            }
            else
            {
                // On a postback the error labels are reset first, so a message from an earlier
                // failed validation disappears unless CheckExecutionCondition sets it again in
                // this request's click handler.
                this.ClearErrorLabels();
            }
        }

        /// <summary>
        /// Page_PreRender collects the extended commands supported by the selected networks and displays them.
        /// </summary>
        /// <param name="s">It is the object which initiates this event.</param>
        /// <param name="e">It has the specific event arguments.</param>
        protected void Page_PreRender(object s, EventArgs e)
        {
            // Runs after the click handlers, so the ids are gathered from the selection as it
            // stands after any select, unselect or execute handling. extendedCmds ends up as the
            // union of ids over the selected networks, in first-seen order. For example, if one
            // network reports 0 and 2 and another reports 2 and 5, the list becomes 0, 2, 5.
            Collection<int> extendedCmds = new Collection<int>();

            foreach (NetworkDTO theNet in NetworkTable1.SelectedNetworks)
            {
                // Networks without chosen instruments are skipped and add no ids. If no selected
                // network has instruments, the list stays empty and DisplayExtendedCommandList
                // disables the extended button.
                if (theNet.Instruments.Count > 0)
                {
                    Collection<int> tempCmds = new Collection<int>();

                    if (extendedCommandList.SelectedValue != null)
                    {
                        try
                        {
                            // The service is asked once per network, with that network's
                            // instruments. If the call throws, tempCmds keeps the empty collection
                            // created above, so the merge loop adds nothing for this network.
                            tempCmds = Infra.CommandManager.Instance.GetNetworkExtendedCommands(theNet, theNet.Instruments);
                        }
                        catch (ServiceProxyException ex)
                        {
                            // The proxy exception goes to the trace. Only a localized message,
                            // looked up by CommModuleNotResponding for the session culture, is
                            // passed to the error page.
                            ApplicationException applEx = new ApplicationException(
                            DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, (int) ApplicationErrorsEnum.CommModuleNotResponding));

                            Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, ex);
                            base.WebHelper.RedirectToErrorPage(applEx);
                        }
                    }

                    // Contains on a Collection is a linear scan. It keeps the ids unique without
                    // sorting them, so the display order follows the order in which networks and
                    // their answers are processed.
                    foreach (int cmdId in tempCmds)
                    {
                        if (!extendedCmds.Contains(cmdId))
                        {
                            extendedCmds.Add(cmdId);
                        }
                    }
                }
            }

            // Called even when nothing is selected, so in that case too the list is cleared and
            // the extended button disabled.
            this.DisplayExtendedCommandList(extendedCmds);
        }
        #endregion MainBody

        #region UI Events

        /// <summary>
        /// PageToolbar1_ButtonClick is the event handler for every toolbar button in cases of select all, unselect all.
        /// </summary>
        /// <param name="sender">It is the toolbar.</param>
        /// <param name="fea">It has the specific event arguments.</param>
        protected void PageToolbar1_ButtonClick(object sender, ToolbarEventArgs fea)
        {
            // Only SelectAll and UnselectAll are handled; any other toolbar button type raises the
            // event with no effect on this page.
            if (fea.ToolbarButtonType == ToolbarButtonType.SelectAll)
            {
                // Selecting all sets a table flag and rebinds, replacing the bind Page_Load
                // already made in this request.
                this.SelectAllChkBoxes(this, EventArgs.Empty);
            }
            else if (fea.ToolbarButtonType == ToolbarButtonType.UnselectAll)
            {
                this.UnselectAllChkBoxes(this, EventArgs.Empty);
            }
        }        

        #region Execution

        /// <summary>
        /// lnbExecute_Click is the event handler for command execting.
        /// </summary>
        /// <param name="sender">It is the execute button.</param>
        /// <param name="e">It has the specific event arguments.</param>
        protected void lnbExecute_Click(object sender, EventArgs e)
        {
            // Validation runs first and writes its own error label, so the handler simply stops
            // when it fails and no command is sent.
            if (!this.CheckExecutionCondition(sender))
            {
                return;
            }

            // The acquisition status check comes after validation and before the command value is
            // read, so it is skipped when the selection is incomplete.
            this.StatusHelperWeb.CheckAcquisitionStatus();
            // SelectedValue is non-empty here, because CheckExecutionCondition rejects an empty
            // value for this button. A value such as "1-0" splits into {"1", "0"}. The first part
            // is the code shared by paired entries such as "1-1" and "1-0", the second part tells
            // them apart, and the whole array goes to the command manager.
            string cmdNo = commandList.SelectedValue;            
            string[] cmd = cmdNo.Split('-');                        
            this.ExecuteCommands(cmd);            
        }

        /// <summary>
        /// Event handler responding to the click event for the extended
        /// commands command button.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="e">The events e</param>
        protected void lnbExecuteExtended_Click(object sender, EventArgs e)
        {
            // Same validation as the standard button. CheckExecutionCondition tells the two
            // buttons apart by comparing the sender's text with each button's text.
            if (!this.CheckExecutionCondition(sender))
            {
                return;
            }

            this.StatusHelperWeb.CheckAcquisitionStatus();
            // Extended values use the same two-part form; for example "12-0" splits into {"12",
            // "0"}. The items this value is chosen from were filled by the Page_PreRender of the
            // previous request, since this request's PreRender runs after the click.
            string cmdNo = extendedCommandList.SelectedValue;            
            string[] cmd = cmdNo.Split('-');
            this.ExecuteExtendedCommmands(cmd);
        }
        
        #endregion

        #endregion
        
        #region Layout
        /// <summary>
        /// Sets the labels of all labels/controls acording to the current language.
        /// </summary>
        protected override void SetLabels()
        {
            // The selection errors start hidden on the first request; on postbacks
            // ClearErrorLabels does this instead.
            cmdSelectionError.Visible = false;
            extSelectionError.Visible = false;

            // Every text comes from the dictionary for the session culture at the time of the
            // first request. Since SetLabels runs only then, the texts are not looked up again on
            // postbacks.
            lblCommands.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 306); 

            // The extended heading and button text are set here, but the extended list items are
            // filled later, in Page_PreRender, on every request.
            ExtendedCommands.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 919);

            // Execution labels
            execute.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 305);

            extendedExecute.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1027);

            // Each standard item's text is HTML: an icon image from commandIconFolder followed by
            // the localized name, with {0} as the image path and {1} as the text. The first item,
            // for example, gets an img tag for /media/img/Others/Commands/PowerOn.gif followed by
            // its dictionary text.
            string responseFormatTemplate = "<img src='{0}' style='vertical-align:middle'/> {1}";
            string commandIconFolder = "/media/img/Others/Commands/";

            // Item values use the two-part form the click handler splits on '-'. Paired entries
            // share a code, as "1-1" and "1-0" do here, while "3-1" and "4-1" have no partner. The
            // order of these Add calls is the order in which the choices appear.
            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "PowerOn.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 544)), "1-1"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "PowerOff.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 545)), "1-0"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "LightOn.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 546)), "2-1"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "LightOff.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 547)), "2-0"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "Defrost.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 548)), "3-1"));

            // Code 0 is added after codes 1 to 3, so the list order does not follow the code
            // numbers.
            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "KeyboardLock.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 550)), "0-1"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "KeyboardUnlock.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 549)), "0-0"));

            commandList.Items.Add(new ListItem(string.Format(responseFormatTemplate, commandIconFolder + "ClockSynchronization.gif", DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 551)), "4-1"));

        }

        /// <summary>
        /// Sets the images of all images/controls acording to the current language.
        /// </summary>
        protected override void SetImages()
        {
        }

        /// <summary>
        /// Sets the title on the page
        /// </summary>
        protected override void SetTitle()
        {
            // The two title levels are added in this order, so swapping the calls swaps the levels
            // in the title.
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 71));          
            PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 14));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Clears all error labels and sets them invisible.
        /// </summary>
        private void ClearErrorLabels()
        {
            // Both text and visibility are reset, so a label cannot show an old message if only
            // its Visible flag is set again later.
            cmdSelectionError.Text = string.Empty;
            cmdSelectionError.Visible = false;
            extSelectionError.Visible = false;
            extSelectionError.Text = string.Empty;
        }

        /// <summary>
        /// Creates the client script that disables the execute buttons while a request is running.
        /// </summary>
        private void CreateClientScript()
        {
            // Fragments are joined with spaces only, so the JavaScript is one long line and every
            // statement needs its own semicolon.
            StringBuilder sb = new StringBuilder();

            sb.Append(" ");
            sb.Append(" <script language=javascript type=text/javascript>");
            // BeginRequestHandler and EndRequestHandler are hooked to the ASP.NET AJAX
            // PageRequestManager, so they run around each partial postback of the update panels.
            // The script needs Sys.WebForms to be loaded by the ScriptManager before it runs.
            sb.Append(" Sys.WebForms.PageRequestManager.getInstance().add_beginRequest(BeginRequestHandler);");
            sb.Append(" Sys.WebForms.PageRequestManager.getInstance().add_endRequest(EndRequestHandler);");
            // extState is a page-level variable shared by the two handlers. At the start of a
            // request it remembers whether the extended button was already disabled, for example
            // because no extended command was available. At the end the button is restored to that
            // state rather than simply enabled.
            sb.Append(" var extState; ");
            sb.Append(" function BeginRequestHandler(s,a)");
            sb.Append(" {");
            // ClientID is used because the rendered element ids can carry naming container
            // prefixes, so the server ids would not match in getElementById.
            sb.Append(" var b = document.getElementById(\"" + execute.ClientID + "\");");
            sb.Append(" b.disabled = true;");
            sb.Append(" var c = document.getElementById(\"" + extendedExecute.ClientID + "\");");
            sb.Append(" extState = c.disabled; c.disabled = true;");
            sb.Append(" }");
            sb.Append(" ");
            sb.Append(" function EndRequestHandler(s,a)");
            sb.Append(" {");
            // The standard execute button is simply re-enabled at the end, since nothing on this
            // page disables it on the server.
            sb.Append(" var b = document.getElementById(\"" + execute.ClientID + "\");");
            sb.Append(" b.disabled = false;");
            sb.Append(" var c = document.getElementById(\"" + extendedExecute.ClientID + "\");");
            sb.Append(" c.disabled = extState;  ");
            sb.Append(" }");
            sb.Append(" </script>");

            // Assigning Text replaces the literal's previous content, so each render carries
            // exactly one copy of the script.
            scriptContent.Text = sb.ToString();
        }

        /// <summary>
        /// UnselectAllChkBoxes resets all the checkboxes to unchecked..
        /// </summary>
        /// <param name="globalCommands01">It is the current instance of this page.</param>
        /// <param name="eventArgs">It has the specific event arguments.</param>
        private void UnselectAllChkBoxes(Commands globalCommands01, EventArgs eventArgs)
        {
            // Setting the flag alone changes nothing on screen; the rebind that follows applies it
            // while binding the newly read structure. This reads the structure from the service a
            // second time in this request, after the read in Page_Load.
            NetworkTable1.UnCheckEverything = true;
            NetworkStructureDTO instrumentsStructure = this.GetNetworkStructure();
            this.BindNetworkTable(instrumentsStructure);
        }

        /// <summary>
        /// SelectAllChkBoxes allows to select all of the checkboxes shown.
        /// </summary>
        /// <param name="globalCommands01">It is the current instance of this page.</param>
        /// <param name="eventArgs">It has the specific event arguments.</param>
        private void SelectAllChkBoxes(Commands globalCommands01, EventArgs eventArgs)
        {
            // Same pattern as unselect: set the table's flag, then read and bind the structure
            // again so that the flag takes effect on this bind.
            NetworkTable1.CheckEverything = true;
            NetworkStructureDTO instrumentsStructure = this.GetNetworkStructure();
            this.BindNetworkTable(instrumentsStructure);
        }

        /// <summary>
        /// Tests whether the user has selected instruments and a command for the pressed button
        /// before proceeding with the execution. 
        /// </summary>
        /// <param name="sender"> sender of the event. </param>
        /// <returns> true if the command execution are found valid, false in case of validation error. </returns>
        private bool CheckExecutionCondition(object sender)
        {
            // The instrument check comes first and writes to the standard label, so with nothing
            // selected the message appears under the standard commands even when the extended
            // button was pressed. A null selection and an empty one are treated alike.
            if (NetworkTable1.SelectedInstruments == null || NetworkTable1.SelectedInstruments.Count == 0)
            {
                cmdSelectionError.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1009);

                cmdSelectionError.Visible = true;

                return false;
            }

            // The pressed button is identified by its text rather than by reference. The cast
            // expects a Button, and both click handlers pass their sender through unchanged.
            if (((Button)sender).Text.Equals(execute.Text) && string.IsNullOrEmpty(commandList.SelectedValue))
            {            
                cmdSelectionError.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1006);

                cmdSelectionError.Visible = true;
                return false;
            }

            // A missing extended command is reported in its own label, next to the extended list.
            if (((Button)sender).Text.Equals(extendedExecute.Text) && string.IsNullOrEmpty(extendedCommandList.SelectedValue))
            {
                extSelectionError.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1007);
                extSelectionError.Visible = true;
                return false;
            }

            // Reaching this point means instruments are selected and the list that belongs to the
            // pressed button has a value.
            return true;
        }

        /// <summary>
        /// Reads the whole configured acquisition structure.
        /// </summary>
        /// <returns>NetworkStructureDTO view with the actual network list.</returns>
        private NetworkStructureDTO GetNetworkStructure()
        {
            // Unlike the other service calls on this page, a proxy failure here is traced and
            // rethrown as an ApplicationException with the localized message instead of
            // redirecting. Callers such as Page_Load and the select helpers therefore see the
            // exception propagate.
            try
            {
                return Infra.CommandManager.Instance.GetNetworkStructure();
            }
            catch (ServiceProxyException ex)
            {
                ApplicationException applEx = new ApplicationException(
                    DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, (int) ApplicationErrorsEnum.CommModuleNotResponding));

                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, ex);                
                // applEx is built without an inner exception, so the proxy exception is kept only
                // in the trace output.
                throw applEx;
            }
        }

        /// <summary>
        /// Executes extended commands.
        /// </summary>
        /// <param name="cmd">The command to be exceuted </param>
        private void ExecuteExtendedCommmands(string[] cmd)
        {
            // Both one-argument wrappers only fix isExtended; sending, result mapping and
            // rebinding all happen in the two-argument overload.
            this.ExecuteCommands(cmd, true);
        }

        /// <summary>
        /// Executes normal command.
        /// </summary>
        /// <param name="cmd">Command array part one is the code part</param>
        private void ExecuteCommands(string[] cmd)
        {
            this.ExecuteCommands(cmd, false);
        }

        /// <summary>
        /// Executes Extended and normal commands depeending on what is requested.
        /// </summary>
        /// <param name="cmd">The command string</param>
        /// <param name="isExtended">Is the command an extended one</param>
        private void ExecuteCommands(string[] cmd, bool isExtended)
        {
            // Commands are sent to the instruments of each network in this selection, while
            // results are read from the network of the same interface port looked up in the
            // table's data source.
            NetworkStructureDTO selectedNetworks = this.NetworkTable1.SelectedNetworks;
            // retVal collects one network per selected network and becomes the table's data source
            // at the end. After an execute, the table therefore shows only the selected networks,
            // with their result texts.
            NetworkStructureDTO retVal = new NetworkStructureDTO();

            // Both catch blocks cover the whole loop, so a failure on one network stops the
            // networks after it from being sent; networks handled before the failure stay in
            // retVal.
            try
            {                    
                // Sends a command. Result code is written into the parameter
                foreach (NetworkDTO theNet in selectedNetworks)
                {
                    // Get network with final detection values
                    NetworkDTO actualNet = NetworkTable1.NetworkDataSource.GetSingleNetworkByInterfPort(theNet.InterfacePort);

                    // Only networks with chosen instruments get a command, but the result mapping
                    // below still runs for every selected network. actualNet is passed by ref, so
                    // the manager can replace it with the network that carries the command
                    // results, and the mapping loop reads that network.
                    if (theNet.Instruments.Count > 0)
                    {                        
                        if (isExtended)
                            Infra.CommandManager.Instance.ExecuteNetworkExtendedCommand(ref actualNet, theNet.Instruments, cmd);
                        else
                            Infra.CommandManager.Instance.ExecuteNetworkCommand(ref actualNet, theNet.Instruments, cmd);                        
                    }

                    // MAP RESULT CODES INTO LANGUAGE SPECIFIC TEXTS
                    // and prepares the detection result instruments as structure
                    foreach (InstrumentDTO currentInstr in actualNet.Instruments)
                    {
                        // CommandResult holds a numeric code as text. An empty string is left as
                        // it is. Any text that is not a number makes Convert.ToInt32 throw a
                        // FormatException, and a null result throws at Length; both are traced by
                        // the general catch below and passed to RedirectToErrorPage. Codes other
                        // than 0, 1 and 2 are blanked.
                        if (currentInstr.CommandResult.Length > 0)
                        {
                            switch (Convert.ToInt32(currentInstr.CommandResult))
                            {
                                // Only this code writes an activity entry. The call is made once
                                // per instrument with this code, and each call logs the full
                                // instrument list of theNet.
                                case 2:
                                    currentInstr.CommandResult = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 638); // "Succeeded"
                                    this.commandSuccededLogWrite(theNet, cmd, isExtended);
                                    break;
                                case 0:
                                    currentInstr.CommandResult = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 639); // "Cancelled"
                                    break;
                                case 1:
                                    currentInstr.CommandResult = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 640); // "Failed"
                                    break;
                                default:
                                    currentInstr.CommandResult = string.Empty;
                                    break;
                            }
                        }
                    }

                    // The network is added after its results are mapped, so retVal carries
                    // localized texts instead of numeric codes.
                    retVal.Networks.Add(actualNet);
                }
            }
            catch (ServiceProxyException ex)
            {
                // A proxy failure gets the localized not-responding message. Any other exception,
                // including a FormatException from the result conversion, goes to the error page
                // unchanged. The specific catch stays first so that proxy failures get the
                // localized message.
                ApplicationException applEx = new ApplicationException(
                    DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, (int) ApplicationErrorsEnum.CommModuleNotResponding));

                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, ex);
                base.WebHelper.RedirectToErrorPage(applEx);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, ex);
                base.WebHelper.RedirectToErrorPage(ex);
            }

            // Binding retVal replaces the full structure bound in Page_Load, so the table now
            // lists only the networks that were processed. The next request's Page_Load binds the
            // full structure again.
            this.BindNetworkTable(retVal);
        }

        /// <summary>
        /// Updates the bindings of the given NetworkTable.
        /// </summary>
        /// <param name="dto">Dto with updated data</param>
        private void BindNetworkTable(NetworkStructureDTO dto)
        {
            // Every table bind on the page goes through this method, so the description and device
            // model columns are switched on for each bind, including result and select-all binds.
            // DataBind comes last so the table renders with the source and flags set above.
            NetworkTable1.NetworkDataSource = dto;
            NetworkTable1.ShowDescription = true;
            NetworkTable1.ShowDeviceModel = true;
            NetworkTable1.DataBind();
        }

        /// <summary>
        /// Displays the given extended commands in the list.
        /// </summary>
        /// <param name="extendedCommandsToShow">List of extended command identifiers to show</param>
        private void DisplayExtendedCommandList(Collection<int> extendedCommandsToShow)
        {
            // The button state depends only on the id count. With one or more ids it is enabled
            // even if none of them has a catalog entry and the list stays empty.
            this.extendedExecute.Enabled = extendedCommandsToShow.Count > 0; 
            // Clearing first makes the list reflect only this request's ids; the items from the
            // previous render, and their selection, are dropped.
            this.extendedCommandList.Items.Clear();
            // The catalog is built anew, with fresh dictionary lookups, on each call, so its texts
            // follow the current session culture.
            Collection<WebExtendedCommand> extCommandList = this.GetExtCommandControls();            

            // The outer loop runs over the reported ids and keeps their order. The inner loop adds
            // every catalog entry with a matching id, so an id with an on and an off variant
            // yields two items. For ids 0, 2 and 5 this adds 0-1, 0-0, 2-1, 2-0 and 5-1, five
            // items in all.
            foreach (int extCmd in extendedCommandsToShow)
            {
                foreach (WebExtendedCommand extCommand in extCommandList)
                {
                    if (extCommand.Id == extCmd)
                    {
                        this.extendedCommandList.Items.Add(extCommand.Command);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the extended command collection of needed listitems and their ids.
        /// </summary>
        /// <returns>A command list</returns>
        private Collection<WebExtendedCommand> GetExtCommandControls()
        {
            // This local commandList hides the page's commandList field inside the method, so each
            // Add here goes to the new collection, not to the standard radio list.
            Collection<WebExtendedCommand> commandList = new Collection<WebExtendedCommand>();

            string responseFormatTemplate = "";

            // Each entry pairs the id the service reports with a list item whose value begins with
            // the same number. Ids with two entries carry a '-1' and a '-0' value, and both are
            // shown when that id is reported.
            commandList.Add(new WebExtendedCommand(0, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 920), "0-1")));
            commandList.Add(new WebExtendedCommand(0, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 921), "0-0")));
            commandList.Add(new WebExtendedCommand(1, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 922), "1-1")));
            commandList.Add(new WebExtendedCommand(1, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 923), "1-0")));
            commandList.Add(new WebExtendedCommand(2, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 924), "2-1")));
            commandList.Add(new WebExtendedCommand(2, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 925), "2-0")));
            commandList.Add(new WebExtendedCommand(3, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 926), "3-1")));
            commandList.Add(new WebExtendedCommand(3, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 927), "3-0")));
            commandList.Add(new WebExtendedCommand(4, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 928), "4-1")));
            commandList.Add(new WebExtendedCommand(4, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 929), "4-0")));
            commandList.Add(new WebExtendedCommand(5, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 930), "5-1")));
            commandList.Add(new WebExtendedCommand(6, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 931), "6-1")));
            commandList.Add(new WebExtendedCommand(7, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 932), "7-1")));
            commandList.Add(new WebExtendedCommand(8, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 933), "8-1")));
            commandList.Add(new WebExtendedCommand(9, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 934), "9-1")));
            commandList.Add(new WebExtendedCommand(10, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 935), "10-1")));
            commandList.Add(new WebExtendedCommand(11, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 936), "11-1")));
            commandList.Add(new WebExtendedCommand(12, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 972), "12-1")));
            commandList.Add(new WebExtendedCommand(12, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 973), "12-0")));
            commandList.Add(new WebExtendedCommand(13, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 974), "13-1")));
            commandList.Add(new WebExtendedCommand(14, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 975), "14-1")));
            commandList.Add(new WebExtendedCommand(14, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 976), "14-0")));
            commandList.Add(new WebExtendedCommand(15, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 977), "15-1")));
            commandList.Add(new WebExtendedCommand(15, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 978), "15-0")));
            commandList.Add(new WebExtendedCommand(16, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 981), "16-1")));
            // Id 17 has only a '-0' entry, unlike the other single entries, which end in '-1'.
            commandList.Add(new WebExtendedCommand(17, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 979), "17-0")));
            commandList.Add(new WebExtendedCommand(18, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 980), "18-1")));


            // There is no entry for ids 19, 29 to 37, 52 or 53, so those ids, if reported, produce
            // no list item.
            commandList.Add(new WebExtendedCommand(20, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1332), "20-1")));

            commandList.Add(new WebExtendedCommand(21, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1148), "21-1")));
            commandList.Add(new WebExtendedCommand(22, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1149), "22-1")));
            commandList.Add(new WebExtendedCommand(23, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1150), "23-1")));
            commandList.Add(new WebExtendedCommand(24, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1151), "24-1")));
            commandList.Add(new WebExtendedCommand(25, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1152), "25-1")));
            commandList.Add(new WebExtendedCommand(26, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1153), "26-1")));
            commandList.Add(new WebExtendedCommand(27, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1154), "27-1")));
            commandList.Add(new WebExtendedCommand(28, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1155), "28-1")));
            
            commandList.Add(new WebExtendedCommand(38, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1325), "38-1")));
            commandList.Add(new WebExtendedCommand(39, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1326), "39-1")));
            commandList.Add(new WebExtendedCommand(40, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1329), "40-1")));
            commandList.Add(new WebExtendedCommand(41, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1330), "41-1")));
            commandList.Add(new WebExtendedCommand(42, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1337), "42-1")));
            commandList.Add(new WebExtendedCommand(43, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1338), "43-1")));
            commandList.Add(new WebExtendedCommand(44, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1339), "44-1")));
            commandList.Add(new WebExtendedCommand(45, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1340), "45-1")));
            commandList.Add(new WebExtendedCommand(46, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1341), "46-1")));
            commandList.Add(new WebExtendedCommand(47, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1342), "47-1")));
            commandList.Add(new WebExtendedCommand(48, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1343), "48-1")));
            commandList.Add(new WebExtendedCommand(49, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1344), "49-1")));
            commandList.Add(new WebExtendedCommand(50, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1345), "50-1")));
            commandList.Add(new WebExtendedCommand(51, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1346), "51-1")));

            // LOCK SETUP IN OFF MODE
            commandList.Add(new WebExtendedCommand(54, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1500), "54-1")));
            commandList.Add(new WebExtendedCommand(54, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1501), "54-0")));
            
            // DISPLAYED LOCKED SETPOINT VALUES
            commandList.Add(new WebExtendedCommand(55, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1502), "55-1")));

            // LOCK SETUP IN COMFORT NIGHT MODE
            commandList.Add(new WebExtendedCommand(56, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1528), "56-1")));
            commandList.Add(new WebExtendedCommand(56, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1529), "56-0")));
            
            // LOCK SET UP IN COMFORT DAY MODE
            commandList.Add(new WebExtendedCommand(57, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1530), "57-1")));
            commandList.Add(new WebExtendedCommand(57, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1531), "57-0")));

            // LOCK SETUP IN HOLIDAYS MODE
            commandList.Add(new WebExtendedCommand(58, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1532), "58-1")));
            commandList.Add(new WebExtendedCommand(58, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1533), "58-0")));
            
            commandList.Add(new WebExtendedCommand(59, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1544), "59-1")));
            commandList.Add(new WebExtendedCommand(60, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1545), "60-1")));
            
            // DISPLAY LOCKED SETPOINT VALUES DAY 1
            commandList.Add(new WebExtendedCommand(61, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 1", "61-1")));
            // Day entries 61 to 72 reuse two dictionary texts and append the day number. Ids 61
            // and 62 read as those texts followed by " 1", up to 71 and 72 with " 6"; only the id
            // and value change from day to day.
            commandList.Add(new WebExtendedCommand(62, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 1", "62-1")));
            // DISPLAY LOCKED SETPOINT VALUES DAY 2
            commandList.Add(new WebExtendedCommand(63, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 2", "63-1")));
            commandList.Add(new WebExtendedCommand(64, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 2", "64-1")));
            // DISPLAY LOCKED SETPOINT VALUES DAY 3
            commandList.Add(new WebExtendedCommand(65, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 3", "65-1")));
            commandList.Add(new WebExtendedCommand(66, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 3", "66-1")));
            // DISPLAY LOCKED SETPOINT VALUES DAY 4
            commandList.Add(new WebExtendedCommand(67, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 4", "67-1")));
            commandList.Add(new WebExtendedCommand(68, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 4", "68-1")));
            // DISPLAY LOCKED SETPOINT VALUES DAY 5
            commandList.Add(new WebExtendedCommand(69, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 5", "69-1")));
            commandList.Add(new WebExtendedCommand(70, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 5", "70-1")));
            // DISPLAY LOCKED SETPOINT VALUES DAY 6
            commandList.Add(new WebExtendedCommand(71, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1546) + " 6", "71-1")));
            commandList.Add(new WebExtendedCommand(72, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1547) + " 6", "72-1")));
            // LOCK SEASON SATURDAY
            commandList.Add(new WebExtendedCommand(73, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 1", "73-1")));
            // Numbered variants append " 1" onward to one shared text: six variants for ids 73 to
            // 78, seven for 79 to 85 and four for 86 to 89.
            commandList.Add(new WebExtendedCommand(74, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 2", "74-1")));
            commandList.Add(new WebExtendedCommand(75, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 3", "75-1")));
            commandList.Add(new WebExtendedCommand(76, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 4", "76-1")));
            commandList.Add(new WebExtendedCommand(77, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 5", "77-1")));
            commandList.Add(new WebExtendedCommand(78, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1548) + " 6", "78-1")));

            // LOCK SEASON SUNDAY

            commandList.Add(new WebExtendedCommand(79, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 1", "79-1")));
            commandList.Add(new WebExtendedCommand(80, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 2", "80-1")));
            commandList.Add(new WebExtendedCommand(81, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 3", "81-1")));
            commandList.Add(new WebExtendedCommand(82, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 4", "82-1")));
            commandList.Add(new WebExtendedCommand(83, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 5", "83-1")));
            commandList.Add(new WebExtendedCommand(84, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 6", "84-1")));
            commandList.Add(new WebExtendedCommand(85, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1549) + " 7", "85-1")));

            // LOCK SEASON HOLIDAYS

            commandList.Add(new WebExtendedCommand(86, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1550) + " 1", "86-1")));
            commandList.Add(new WebExtendedCommand(87, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1550) + " 2", "87-1")));
            commandList.Add(new WebExtendedCommand(88, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1550) + " 3", "88-1")));
            commandList.Add(new WebExtendedCommand(89, new ListItem(responseFormatTemplate + DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, (short) LevelDictionaryXblock.BASE, 1550) + " 4", "89-1")));

            // The collection is in ascending id order, but the display order follows the reported
            // ids, not this order.
            return commandList;
        }

        /// <summary>
        /// Writes the activity log entry for a successfully executed command.
        /// </summary>
        /// <param name="theNet">The network the command was sent to</param>
        /// <param name="cmd">The command</param>
        /// <param name="isExtended">Is the command an extended one</param>
        private void commandSuccededLogWrite(NetworkDTO theNet, string[] cmd, bool isExtended)
        {
            // The entry text begins with the network's interface port and ':', then each
            // instrument's address, ':' and description, then a closing ';'. For port P1 with
            // instruments 3/"A" and 7/"B" this gives "P1:3:A7:B;", since nothing is written
            // between instruments. The instruments come from theNet, the selected ones.
            System.Text.StringBuilder activity = new System.Text.StringBuilder(theNet.InterfacePort);
            activity.Append(":");
            
            foreach (InstrumentDTO instr in theNet.Instruments)
            {
                activity.Append(instr.NetworkAddress);
                activity.Append(":");
                activity.Append(instr.Description);
            }

            activity.Append(";");

            // The manager maps the split command and the extended flag to an activity action.
            // Commands that map to the generic COMMAND action write no entry.
            ActivityFunctionalityEnumeratedAction actCode = Ixvoto.Business.ActivityLoggingManager.Instance.getActivityActionFromNetCommandCode(cmd, isExtended);
            if (actCode != ActivityFunctionalityEnumeratedAction.COMMAND)
            {
                // User and group are the values Page_Load read from the session in this request;
                // they are empty strings when no user was stored.
                Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(
                              _userNameForLogging, _groupNameForLogging, actCode, activity.ToString());
            }
        }
        #endregion Private methods
    }
}
