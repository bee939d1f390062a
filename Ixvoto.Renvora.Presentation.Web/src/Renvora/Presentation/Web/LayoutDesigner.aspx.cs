/*
 * Serves a layout designer web page in two modes. On an ordinary request it fills the page's
 * literals with text localized for the session culture and builds HTML option lists of stored
 * layouts and of commands. On a post with an exec form field, it either looks up the layout named
 * by the LayoutID session value and writes it as JSON, or reads a LayoutDTO from the posted data
 * field, saves it and writes a short acknowledgement. Page_Load drives every request: labels
 * first, then the command label table, then the literals and option lists that depend on that
 * table, then the exec handling. The command list joins standard LayoutCommandType names with the
 * extended commands that CommandManager reports per network, matched against a fixed key table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI.WebControls;
using Ixvoto.BusinessObjects;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Business;
using Ixvoto.Presentation.Web;
using System.Web.Script.Serialization;
using Ixvoto.Renvora.Service.Common.Layout;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Code-behind for the designer page. The protected control fields are never assigned in this
    /// class; the page framework sets them from controls with matching IDs, so renaming one needs
    /// the same change in the markup.
    /// </summary>
    public class LayoutDesigner : Ixvoto.Presentation.Web.Common.WebPage
    {
        //----- >   INSTANCE FIELDS   --------------------------------------------------------------   
        private string _layoutID;
        /// <summary>
        /// Holds the layout found by the load branch or built from the posted JSON in the save
        /// branch; it stays null on requests without exec and in load mode when no Id matches.
        /// </summary>
        private Ixvoto.BusinessObjects.Layout _layout;
        /// <summary>
        /// Maps a LayoutCommandType name to the dictionary entry number used as that command's
        /// label. GetCommandItems indexes it for every standard command it lists, so it must be
        /// filled before SetParametrizedItems runs.
        /// </summary>
        private IDictionary<string, short> _commandsIndexes;

        /// <summary>
        /// Toolbar whose ButtonClick is wired in OnInit; only its cancel button is acted on.
        /// </summary>
        protected Ixvoto.Presentation.Web.ToolBar ToolBar1;
        /// <summary>
        /// These literals receive localized text from SetParametrizedItems and SetLabels. lit9 and
        /// lit11 receive option markup instead. imageItem, resourceItem, resourceParameterItem and
        /// litbtnApply receive whole input elements.
        /// </summary>
        protected Literal lit31;
        protected Literal lit32;
        protected Literal lit0;
        protected Literal lit1;
        protected Literal lit2;
        protected Literal lit3;
        protected Literal lit4;
        protected Literal lit5;
        protected Literal lit6;
        protected Literal lit6a;
        protected Literal lit7;
        protected Literal lit8;
        protected Literal litLink;
        protected Literal litRVD;
        protected Literal litLayout;
        protected Literal lit17;
        /// <summary>
        /// Receives the layout options built by GetLayoutItems.
        /// </summary>
        protected Literal lit9;
        protected Literal lit10;
        /// <summary>
        /// Receives the command options built by GetCommandItems.
        /// </summary>
        protected Literal lit11;
        protected Literal lit12;
        protected Literal lit13;
        protected Literal resourceItem;
        protected Literal litParameters;
        protected Literal resourceParameterItem;
        protected Literal lit14;
        protected Literal imageItem;
        protected Literal lit15;
        protected Literal lit16;
        protected Literal lit18;
        protected Literal lit19;
        protected Literal lit20;
        protected Literal lit21;
        protected Literal lit33;
        protected Literal lit22;
        protected Literal lit23;
        protected Literal lit24;
        protected Literal lit25;
        protected Literal lit26;
        protected Literal lit27;
        protected Literal lit28;
        protected Literal lit29;
        protected Literal lit30;
        protected Literal scaleMinLabel;
        protected Literal scaleMaxLabel;
        protected Literal scaleDivsLabel;
        protected Literal litbtnApply;
        /// <summary>
        /// Filled by SetTitle with two levels and one step.
        /// </summary>
        protected PageTitle PageTitle1;

        //----- >   METHODS   -----------------------------------------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            // One serializer reads the posted save data and writes the load reply. The type
            // resolver lets JavaScriptSerializer record and resolve type names, so DTO subtypes
            // can be read back as the types they were written as.
            JavaScriptSerializer serializer = new JavaScriptSerializer((new DtoTypeResolver()));

            // The static manager type is assigned before LayoutPageManager.Instance is read, both
            // in the exec branches and in GetLayoutItems, which runs from SetParametrizedItems.
            LayoutPageManager.Type = ManagerType.AgentDB;

            // Labels are set on every request, including exec posts whose reply is written as JSON
            // and then ended.
            SetLabels();

            ///Load the commands newly added for the layout pages(including the extended commands)
            ///according to the new commands order
            if (this._commandsIndexes == null)
            {
                // Nine command names map to label entries here. Together with the four names that
                // GetCommandItems skips, they account for the 13 names it reads.
                this._commandsIndexes = new Dictionary<string, short>();
                // ChangeInstrumentDisplayMode uses entry 1061, while the other eight entries run
                // consecutively from 544 to 551.
                this._commandsIndexes.Add(LayoutCommandType.ChangeInstrumentDisplayMode.ToString(), 1061);
                this._commandsIndexes.Add(LayoutCommandType.ChangeCurrentsControl.ToString(), 544);
                this._commandsIndexes.Add(LayoutCommandType.ChangeCurrentsControlLeft.ToString(), 545);
                this._commandsIndexes.Add(LayoutCommandType.ChangeCurrentsControlMiddle.ToString(), 546);
                this._commandsIndexes.Add(LayoutCommandType.ChangeCurrentsControlRight.ToString(), 547);
                this._commandsIndexes.Add(LayoutCommandType.SwitchVisualisationMode.ToString(), 548);
                this._commandsIndexes.Add(LayoutCommandType.ChangeTelesignalDisplayMode.ToString(), 549);
                this._commandsIndexes.Add(LayoutCommandType.ChangeVoltage.ToString(), 550);
                this._commandsIndexes.Add(LayoutCommandType.CloseWindow.ToString(), 551);
            }

            // Must follow the table above. GetCommandItems, reached from here, looks up each
            // listed command in _commandsIndexes and would fail on a null table.
            SetParametrizedItems();

            IList<Ixvoto.BusinessObjects.Layout> layouts;
            LayoutDTO layoutDTO;
            string jsonData;

            LayoutDTO result;

            // exec selects the request mode. When the field is absent, the method ends without a
            // JSON reply and the page renders its normal HTML with the literals filled above.
            string exec = Request.Form["exec"];
            if (exec != null)
            {
                switch (exec)
                {
                    // Load mode finds the layout whose Id matches the session value; the match is
                    // serialized after the switch.
                    case "load":
                        // The cast needs Session["LayoutID"] to hold a string or null. When it is
                        // null, no Id string can equal it and _layout stays null.
                        this._layoutID = (string)Session["LayoutID"];
                        // All full layouts are loaded and scanned in order; the break makes the
                        // first matching Id win.
                        layouts = LayoutPageManager.Instance.LoadFullLayouts();
                        foreach (Ixvoto.BusinessObjects.Layout l in layouts)
                        {
                            // The comparison is on strings, so the session value must equal
                            // Id.ToString() exactly, with no trimming or case folding.
                            if (l.Id.ToString() == this._layoutID)
                            {
                                this._layout = l;
                                break;
                            }
                        }
                        break;
                    // Save mode reads the posted data field, which holds a LayoutDTO as JSON.
                    case "save":
                        jsonData = Request.Form["data"];

                        try
                        {
                            // Failures in deserializing, setting image indexes, converting or
                            // saving all land in the catch below and are reported to the client
                            // rather than propagated.
                            result = serializer.Deserialize<LayoutDTO>(jsonData);

                            LayoutImageManager layoutImageManager = new LayoutImageManager();
                            // Image indexes are set on the DTO before conversion, so whatever
                            // SetImageIndexes changes is carried into the domain object that gets
                            // saved.
                            layoutImageManager.SetImageIndexes(result);

                            // _layout is replaced by the converted object; the load branch's
                            // lookup plays no part in this mode.
                            _layout = Renvora.Service.Common.Layout.DTOs.DTOs.DtoConverter.ToDomainObject(result);

                            LayoutPageManager.Instance.SaveLayout(_layout);

                            // The success reply carries an ack state and, as its message, EventLog
                            // entry 213 of the dictionary in the session culture.
                            Response.Write("{'state':'ack', 'message':'" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategory.EventLog, 213) + "'}");
                        }
                        catch(Exception ex)
                        {
                            // The error reply carries the exception's message text in the same
                            // quoted-object form as the success reply.
                            Response.Write("{'error':'true', 'message':'" + ex.Message + "'}");
                        }
                        // Response.End sits outside the try, so the exception it raises to stop
                        // the request is not caught by the catch above. The request ends here
                        // whichever reply was written.
                        Response.End();

                        return;
                    // Any other exec value leaves Page_Load without writing anything, so the page
                    // goes on to render as for a normal request. Only load reaches the code after
                    // the switch.
                    default:
                        return;
                }
                // _layout is converted to a DTO, and its JSON becomes the whole response body.
                layoutDTO = Renvora.Service.Common.Layout.DTOs.DTOs.DtoConverter.ToDto(this._layout);
                jsonData = serializer.Serialize(layoutDTO);

                Response.Write(jsonData);
                // Ending the response keeps the page's own HTML out of the JSON reply.
                Response.End();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Base initialization runs first; the handler is then attached, so toolbar clicks
            // raised later in the page lifecycle reach ToolBar1_ButtonClick.
            base.OnInit(e);

            ToolBar1.ButtonClick += new ButtonClickEventHandler(ToolBar1_ButtonClick);
        }

        /// <summary>
        /// Only LayoutCancel is handled; any other button type passes through with no effect here.
        /// </summary>
        private void ToolBar1_ButtonClick(object sender, ToolbarEventArgs ea)
        {
            if (ea.ToolbarButtonType == Ixvoto.Presentation.Web.ToolbarButtonType.LayoutCancel)
            {
                // Leaves the designer for the settings page LayoutDesigner01.aspx;
                // Response.Redirect ends the current response.
                Response.Redirect("/Settings/LayoutDesigner01.aspx");
            }
        }

        /// <summary>
        /// Fills every localized literal of the designer, then puts the layout and command option
        /// lists into lit9 and lit11. Text comes from DictionaryFacade for the session culture. The
        /// second argument is the dictionary category (1 for all but lit24) and the third is the
        /// entry number.
        /// </summary>
        private void SetParametrizedItems()
        {
            /// Set items in html
            lit0.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 392);
            lit1.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 393);
            lit2.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1263);
            lit3.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 373);
            lit4.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 374);
            lit5.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 381);
            lit6.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 371);
            lit6a.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 503);
            lit7.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 943);
            lit8.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1264);
            lit10.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1267);
            // Entry 503 is shared by lit6a, lit12 and litParameters.
            lit12.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 503);
            lit13.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1178);
            lit14.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1268);
            // lit15 reuses entry 392, the same text as lit0.
            lit15.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 392);
            lit16.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 315);
            lit17.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 7);
            lit18.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 317);
            lit19.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 318);
            lit20.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 225);
            lit21.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 240);
            lit22.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 357);
            lit23.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 621);
            // lit24 is the only literal here read from the EventLog category instead of category
            // 1.
            lit24.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, (int)DictionaryCategory.EventLog, 93);
            lit25.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1272);
            lit26.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1273);
            lit27.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 246);
            lit28.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1269);
            lit29.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1270);
            lit30.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1274);
            lit31.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1266);
            // lit32 repeats lit7's entry 943.
            lit32.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 943);
            lit33.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 331);

            // litLayout shows the same entry 7 as lit17, and litLink repeats lit2's entry 1263.
            litLayout.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 7);
            litLink.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1263);
            litParameters.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 503);
            litRVD.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 15);

            /// Get the descriptions of layout items and display on array
            lit9.Text = GetLayoutItems();

            /// Get the descriptions of layout commands and display on array
            lit11.Text = GetCommandItems();
        }


        /// <summary>
        /// Builds the option markup for the command drop-down. It starts with a blank selected
        /// option of value 0, adds the standard commands from LayoutCommandType, then the extended
        /// commands found in the network structure.
        /// </summary>
        private string GetCommandItems()
        {
            string content = "<option value=\"0\" selected=\"selected\"></option>";

            ///Generate all commands
            string[] commands = Enum.GetNames(typeof(LayoutCommandType));
            // i is declared outside the loop because the extended-command loop below reuses it for
            // command IDs.
            int i;
            // Only the first 13 names from Enum.GetNames are considered, in the order of their
            // underlying values. An enum with fewer than 13 names would make commands[i] throw
            // IndexOutOfRangeException.
            for (i = 0; i < 13; i++)
            {
                // Four names are skipped. Every other name among the first 13 must be a key of
                // _commandsIndexes, or the lookup below throws KeyNotFoundException.
                if ((commands[i] != LayoutCommandType.ChangeInstrument.ToString())    &&
                    (commands[i] != LayoutCommandType.DoNothing.ToString())           &&
                    (commands[i] != LayoutCommandType.StartApplication.ToString())    & 
                    (commands[i] != LayoutCommandType.ExtendedCommands.ToString()))
                {
                    // The option value is the name's position plus one, so position 0 becomes 1
                    // and never clashes with the blank option's 0. The label is the dictionary
                    // entry that _commandsIndexes maps for that name.
                    content += string.Format("<option value=\"{0}\">{1}</option>", (i + 1), DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, this._commandsIndexes[commands[i]]), "\n");
                }
            }
            /// Load Extended Commands

            CommandManager.Type = ManagerType.AgentDB;
            // The command manager type is set first, then the network structure is read. Each
            // NetworkDTO is then asked for the extended command IDs of its own instruments.
            NetworkStructureDTO cs = CommandManager.Instance.GetNetworkStructure();
            // Holds the IDs already emitted, so an ID reported by several networks is listed once.
            // Contains is a linear scan, so its cost grows with the number of distinct IDs.
            Collection<int> commandIds = new Collection<int>();
            foreach (NetworkDTO n in cs)
            {
                Collection<int> extendedCommandIds = CommandManager.Instance.GetNetworkExtendedCommands(n, n.Instruments);
                foreach (int extendedCommandId in extendedCommandIds)
                {
                    i = extendedCommandId;
                    // For example, networks reporting {2, 5} and {5, 19} give calls for 2, 5 and
                    // 19 in that order, with 5 handled only once.
                    if (!commandIds.Contains(i))
                    {
                        commandIds.Add(i);
                        // One ID may add zero, one or two options, depending on which keys
                        // GetExtCommandControls defines for it.
                        content += addExtendedCommandToComboBox(i);
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Builds the layout drop-down: a blank selected option of value 0, followed by one option
        /// per layout header. Each option takes the layout's Id as its value and its HTML-encoded
        /// name as its label, so names containing markup characters display as text.
        /// </summary>
        private string GetLayoutItems()
        {
            string content = "<option value=\"0\" selected=\"selected\"></option>";

            /// Generate all Layout Items
            IList<LayoutPageHeader> layoutItems = LayoutPageManager.Instance.LoadLayouts();
            for (int i = 0; i < layoutItems.Count; i++)
            {
                // The trailing newline only separates entries in the emitted markup.
                content += string.Format("<option value=\"{0}\">{1}</option>{2}", layoutItems[i].Id, Server.HtmlEncode(layoutItems[i].Name), "\n");
            }

            return content;
        }

        /// <summary>
        /// Returns the option markup for one extended command ID by matching it against the keys of
        /// GetExtCommandControls: the plain ID, or the ID with an a or b suffix. For example, 2
        /// matches 2a and 2b and gives two options, 5 matches only 5, and 19 has no key and yields
        /// an empty string.
        /// </summary>
        private string addExtendedCommandToComboBox(int i)
        {
            // The whole table, with all its dictionary lookups, is rebuilt on every call, which
            // means once per distinct ID that GetCommandItems passes in.
            IDictionary<string, CommandEntity> extCommandControls = GetExtCommandControls();
            string content = string.Empty;
            foreach (string key in extCommandControls.Keys)
            {
                // Matching is exact string equality, so 1 matches neither 10 nor 12a.
                if (key.Equals(i.ToString()) || key.Equals(i.ToString() + "a") || key.Equals(i.ToString() + "b"))
                {
                    // CommandType was stored as the LayoutExtendedCommand value minus one, and
                    // adding one back makes the option value equal to that value. If the enum
                    // value is 40, the entry holds 39 and the option carries 40.
                    int value = (int)extCommandControls[key].CommandType;
                    value = value + 1;
                    content += string.Format("<option value=\"{0}\">{1}</option>{2}", value.ToString(), extCommandControls[key].Description, "\n");
                }
            }
            return content;
        }

        /// <summary>
        /// Maps extended command keys to localized descriptions and command types. A key is an
        /// extended command ID as text, with an a or b suffix when one ID yields two options. Keys
        /// must stay unique, because Dictionary.Add throws ArgumentException on a repeated key.
        /// </summary>
        private IDictionary<string, CommandEntity> GetExtCommandControls()
        {
            IDictionary<string, CommandEntity> extCommandControls = new Dictionary<string, CommandEntity>();
            // Each type is the LayoutExtendedCommand value minus one, cast to LayoutCommandType;
            // addExtendedCommandToComboBox adds the one back when it builds the option.
            extCommandControls.Add("0a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 920), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.InstrumentSummarized - 1)));
            extCommandControls.Add("0b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 921), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.InstrumentDetailed - 1)));
            extCommandControls.Add("1a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 922), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerFlowSummarized - 1)));
            extCommandControls.Add("1b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 923), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerFlowDetailed - 1)));
            extCommandControls.Add("2a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 924), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MeasurementPointGeneralUE1 - 1)));
            extCommandControls.Add("2b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 925), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MeasurementPointGeneralUE2 - 1)));
            extCommandControls.Add("3a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 926), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MeasurementPointConnectionsUE1 - 1)));
            extCommandControls.Add("3b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 927), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MeasurementPointConnectionsUE2 - 1)));
            extCommandControls.Add("4a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 928), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.VoltageBusSummarized - 1)));
            extCommandControls.Add("4b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 929), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.VoltageBusDetailed - 1)));
            // Unsuffixed keys give a single option for their ID.
            extCommandControls.Add("5", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 930), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSanalogs - 1)));
            extCommandControls.Add("6", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 931), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSminMaxAvg - 1)));
            extCommandControls.Add("7", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 932), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSbinaries - 1)));
            extCommandControls.Add("8", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 933), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSsummarized - 1)));
            extCommandControls.Add("9", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 934), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSdetailed - 1)));
            extCommandControls.Add("10", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 935), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMScompleteMask - 1)));
            extCommandControls.Add("11", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 936), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ResourceDetailed - 1)));
            extCommandControls.Add("12a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 972), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSEnergy - 1)));
            extCommandControls.Add("12b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 973), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSPower - 1)));
            extCommandControls.Add("13", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 974), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSByRate - 1)));
            extCommandControls.Add("14a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 975), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSEnergyByRateTotalized - 1)));
            extCommandControls.Add("14b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 976), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSPowerByRateTotalized - 1)));
            extCommandControls.Add("15a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 977), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSEnergyByRateAll - 1)));
            extCommandControls.Add("15b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 978), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PMSPowerByRateAll - 1)));
            extCommandControls.Add("16", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 981), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.VoltageBusSummarizedUE3 - 1)));
            extCommandControls.Add("17", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 979), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.VoltageMP - 1)));
            extCommandControls.Add("18", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 980), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConnectionsUE3 - 1)));
            // No key exists for ID 19, nor for 29 to 37, 52 or 53, so those IDs never produce an
            // option even when a network reports them.
            extCommandControls.Add("20", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1332), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.StatisticalGraphPM - 1)));
            extCommandControls.Add("21", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1148), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.StatisticalGraphCEF - 1)));
            extCommandControls.Add("22", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1149), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.SettingModeUE3 - 1)));
            extCommandControls.Add("23", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1150), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.RegistryModeUE3 - 1)));
            extCommandControls.Add("24", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1151), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MaximumDemandCurrentMonthCollapsed - 1)));
            extCommandControls.Add("25", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1152), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MaximumDemandCurrentMonthExpanded - 1)));
            extCommandControls.Add("26", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1153), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MaximumDemandOldMonthsCollapsed - 1)));
            extCommandControls.Add("27", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1154), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MaximumDemandOldMonthsExpanded - 1)));
            extCommandControls.Add("28", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1155), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsuptionCurrentMonthCollapsed - 1)));
            extCommandControls.Add("38", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1325), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsumptionAlarmsCEFCollapsed - 1)));
            extCommandControls.Add("39", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1326), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsumptionAlarmsCEFExpanded - 1)));
            extCommandControls.Add("40", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1329), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerConsumptionCurveCEFCollapsed - 1)));
            extCommandControls.Add("41", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1330), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerConsumptionCurveCEFExpanded - 1)));
            extCommandControls.Add("42", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1337), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.MaximumValueCheck - 1)));
            extCommandControls.Add("43", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1338), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.AntiBountTime - 1)));
            extCommandControls.Add("44", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1339), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.RelayClosingTime - 1)));
            extCommandControls.Add("45", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1340), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ReadCurrentValueDemand - 1)));
            extCommandControls.Add("46", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1341), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ClearCurrentValueDemand - 1)));
            extCommandControls.Add("47", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1342), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ClearHistoryDemand - 1)));
            extCommandControls.Add("48", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1343), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.UseWeekendFunction - 1)));
            extCommandControls.Add("49", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1344), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.TimeWindowDemand - 1)));
            extCommandControls.Add("50", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1345), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CalculationPeriodDemand - 1)));
            extCommandControls.Add("51", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1346), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.SubperiodsNumberDemand - 1)));
            extCommandControls.Add("54a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1500), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.GraphUnderFrequencyCEF1 - 1)));
            extCommandControls.Add("54b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1501), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.GraphUnderFrequencyCEF2 - 1)));
            extCommandControls.Add("55", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1502), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.GraphChangeParameterCEF - 1)));
            extCommandControls.Add("56a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1528), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsuptionCurrentMonthCollapsedA - 1)));
            extCommandControls.Add("56b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1529), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsuptionCurrentMonthCollapsedB - 1)));
            extCommandControls.Add("57a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1530), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsuptionCurrentMonthExpandedA - 1)));
            extCommandControls.Add("57b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1531), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsuptionCurrentMonthExpandedB - 1)));
            extCommandControls.Add("58a", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1532), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsumptionOldMonthsCollapsedA - 1)));
            extCommandControls.Add("58b", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1533), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ConsumptionOldMonthsCollapsedB - 1)));
            extCommandControls.Add("59", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1544), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ReactiveEnergyDemandCEF - 1)));
            extCommandControls.Add("60", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1545), (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.ReactivePowerDemandCEF - 1)));
            // Keys 61 to 72 share two dictionary texts, 1546 for set points and 1547 for time
            // margins. Each appends a number from 1 to 6 so the options can be told apart.
            extCommandControls.Add("61", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 1", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF1 - 1)));
            extCommandControls.Add("62", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 1", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF1 - 1)));
            extCommandControls.Add("63", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 2", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF2 - 1)));
            extCommandControls.Add("64", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 2", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF2 - 1)));
            extCommandControls.Add("65", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 3", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF3 - 1)));
            extCommandControls.Add("66", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 3", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF3 - 1)));
            extCommandControls.Add("67", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 4", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF4 - 1)));
            extCommandControls.Add("68", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 4", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF4 - 1)));
            extCommandControls.Add("69", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 5", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF5 - 1)));
            extCommandControls.Add("70", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 5", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF5 - 1)));
            extCommandControls.Add("71", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1546) + " 6", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentSetPointCEF6 - 1)));
            extCommandControls.Add("72", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1547) + " 6", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.CurrentTimeMarginCEF6 - 1)));
            // Keys 73 to 78 reuse entry 1548 with suffixes 1 to 6; keys 79 to 85 reuse entry 1549
            // with suffixes 1 to 7.
            extCommandControls.Add("73", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 1", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF1 - 1)));
            extCommandControls.Add("74", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 2", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF2 - 1)));
            extCommandControls.Add("75", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 3", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF3 - 1)));
            extCommandControls.Add("76", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 4", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF4 - 1)));
            extCommandControls.Add("77", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 5", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF5 - 1)));
            extCommandControls.Add("78", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1548) + " 6", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerSetPointCEF6 - 1)));
            extCommandControls.Add("79", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 1", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF1 - 1)));
            extCommandControls.Add("80", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 2", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF2 - 1)));
            extCommandControls.Add("81", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 3", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF3 - 1)));
            extCommandControls.Add("82", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 4", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF4 - 1)));
            extCommandControls.Add("83", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 5", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF5 - 1)));
            extCommandControls.Add("84", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 6", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF6 - 1)));
            extCommandControls.Add("85", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1549) + " 7", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.PowerTimeMarginCEF7 - 1)));
            // Keys 86 to 89 reuse entry 1550 with suffixes 1 to 4.
            extCommandControls.Add("86", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1550) + " 1", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.FluctFilterCurrentCEF123456 - 1)));
            extCommandControls.Add("87", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1550) + " 2", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.FluctFilterCurrentCEF234561 - 1)));
            extCommandControls.Add("88", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1550) + " 3", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.FluctFilterCurrentCEF345612 - 1)));
            extCommandControls.Add("89", new CommandEntity(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1550) + " 4", (Ixvoto.BusinessObjects.LayoutCommandType)((int)LayoutExtendedCommand.FluctFilterCurrentCEF456123 - 1)));

            return extCommandControls;
        }


        /// <summary>
        /// Writes raw input elements into three literals, all labelled with entry 398, then the
        /// three scale labels and an Apply button. The ids image_item, resource_item,
        /// resourceparameter_item and bcpApply are written into the rendered HTML as they stand, so
        /// changing one changes the element id on the page.
        /// </summary>
        protected override void SetLabels()
        {
            imageItem.Text = "<input type='button' name='image_item' id='image_item' value='" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 398) + "' />";
            resourceItem.Text = "<input type='button' name='resource_item' id='resource_item' value='" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 398) + "' />";
            resourceParameterItem.Text = "<input type='button' name='resourceparameter_item' id='resourceparameter_item' value='" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 398) + "' />";
            scaleMinLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 226);
            scaleMaxLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 227);
            scaleDivsLabel.Text = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 676);
            // bcpApply is a submit input, so clicking it posts the form; it is given a fixed width
            // of 100px and centered by its auto side margins.
            litbtnApply.Text = string.Format("<input type=\"submit\" id=\"bcpApply\" name=\"bcpApply\" value=\"{0}\" style=\"width: 100px; margin: 10px auto;\" />", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 516));
        }

        protected override void SetImages()
        {
        }

        /// <summary>
        /// Builds the page title from two levels, category 1 entries 1039 and 1053 in that order,
        /// then one step from category 0 entry 34.
        /// </summary>
        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1053));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 34));
        }
    }
}
