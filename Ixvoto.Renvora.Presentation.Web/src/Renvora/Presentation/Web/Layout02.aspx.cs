/*
 * Serves a runtime layout page that renders a stage placeholder and answers AJAX requests chosen
 * by the posted "exec" field. Each request first renders the stage HTML, then resolves the layout
 * id from the query string or the session and loads the matching layout. On a non-postback it also
 * builds the table mapping runtime command types to the string pairs sent to CommandManager.
 * "load" returns the layout as JSON, "poll" joins real-time values to layout objects and
 * normalizes them, and "func" runs the clicked object's command on the networks of its resources.
 * The two parameter requests read or write device parameters, and each AJAX branch writes its own
 * JSON and ends the response.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Dictionary;
using System.Collections.ObjectModel;
using Ixvoto.Presentation.Web;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.BusinessObjects;
using Ixvoto.Trace;
using Ixvoto.Business;
using Ixvoto.Enums;
using System.Web.Script.Serialization;
using Ixvoto.Renvora.Service.Common.Layout;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.EnumsDTO;
using System.Text;

namespace Ixvoto.Renvora.Presentation.Web {
	// The runtime's own command set; the designer's and the business objects' stand under the same name.
	using LayoutCommandType = Ixvoto.Renvora.Service.Common.Layout.DTOs.EnumsDTO.LayoutCommandType;

	/// <summary>
	/// Each element in the Layout can have particular commands attached: single command or multiple commands,
	/// concurrent or one command at time (temporal sequence). This class contains the definition of such 
	/// associations for each type of ELEMENT.
	/// </summary>
	public class Layout02 : WebPage {
        /// <summary>
        /// Boundary between the two command paths in ExecuteCommand: a command index (FunctionCode
        /// - 1) up to and including 12 uses ExecuteNetworkCommand, and anything above uses
        /// ExecuteNetworkExtendedCommand. For example FunctionCode 13 gives index 12 and the plain
        /// path, while FunctionCode 14 gives 13 and the extended path.
        /// </summary>
        private const int EXTENDED_COMMANDS_START = 12;

        protected Ixvoto.Presentation.Web.ToolBar ToolBar1;
        /// <summary>
        /// Receives the stage markup built by Render on every request, before any AJAX branch runs.
        /// </summary>
        protected System.Web.UI.WebControls.Literal litLayoutSelect;
        protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;

        /// <summary>
        /// Layout id as text, taken from the "id" query value or, when that is absent or empty,
        /// from the "LayoutID" session entry; LoadLayout compares it with each layout's
        /// Id.ToString().
        /// </summary>
        private string _layoutID;
        /// <summary>
        /// Layout chosen by LoadLayout; it stays null when no loaded layout matches _layoutID, and
        /// every AJAX branch reads it.
        /// </summary>
        private Ixvoto.BusinessObjects.Layout _layout;
        /// <summary>
        /// Maps each runtime command type to the two strings handed unchanged to CommandManager. It
        /// lives on the page instance, so it exists only for the request in which Page_Load filled
        /// it, and ExecuteCommand throws KeyNotFoundException for a command type with no entry.
        /// </summary>
        private IDictionary<LayoutCommandType, string[]> commandStrings;

		/// <summary>
		/// Runs a fixed sequence: render, resolve the layout id, build the command table, load the
		/// layout, dispatch on "exec". A request without an "exec" form value only gets the
		/// rendered page, and an unknown value falls through the switch the same way.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e) {
            
            // Render only needs the session culture, so it can run before the layout id is known.
            // It fills litLayoutSelect with the stage container, a script object holding the
            // localized read/write labels, and the loading message. It writes § in the verbatim
            // string and swaps it for double quotes afterwards, which also turns any § inside the
            // inserted dictionary texts into quotes.
            this.Render();

            _layoutID = Request.QueryString["id"];

            // Storing the id in the session lets later requests without an "id" query value reach
            // the same layout; a request with neither leaves _layoutID null, so no layout is
            // matched.
            if (string.IsNullOrEmpty(_layoutID)) {
                _layoutID = (string)Session["LayoutID"];
            } else {
                Session["LayoutID"] = _layoutID;
            }

            // The serializer carries a DtoTypeResolver, so the JSON it writes for "load" and
            // "poll" includes the type identifiers JavaScriptSerializer adds when a resolver is
            // set.
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer(new Ixvoto.Renvora.Service.Common.Layout.DtoTypeResolver());

            //in the main page load, I build the command strings that have to be associated to each element
            if (!IsPostBack) {

                // The table is built only when IsPostBack is false, and "func" is the only branch
                // that reads it, through ExecuteCommand. Dictionary.Add throws on a repeated key,
                // so each command type appears once. Different types may still share a pair:
                // ON_NET1 and GAS_SAVER_ON_NET1 both map to "1","1".
                commandStrings = new Dictionary<LayoutCommandType, string[]>();

                //ON BUTTONS
                commandStrings.Add(LayoutCommandType.ON_NET1, new string[] { "1", "1" });
                commandStrings.Add(LayoutCommandType.ON_NET2, new string[] { "1", "0" });
                commandStrings.Add(LayoutCommandType.ON_NET3, new string[] { "2", "1" });
                commandStrings.Add(LayoutCommandType.ON_NET4, new string[] { "2", "0" });
                commandStrings.Add(LayoutCommandType.ON_NET5, new string[] { "3", "1" });

                //OFF BUTTONS
                commandStrings.Add(LayoutCommandType.OFF_NET1, new string[] { "0", "1" });
                commandStrings.Add(LayoutCommandType.OFF_NET2, new string[] { "0", "0" });
                commandStrings.Add(LayoutCommandType.OFF_NET3, new string[] { "4", "1" });

                //BOOSTER (TRM 001 only)
                commandStrings.Add(LayoutCommandType.BOOSTER_ON, new string[] { "0", "1" });
                commandStrings.Add(LayoutCommandType.BOOSTER_OFF, new string[] { "0", "0" });

                //GASSAVER (TS-3 006 and TS-6 006 only)
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET1, new string[] { "1", "1" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET2, new string[] { "1", "0" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET3, new string[] { "2", "1" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET4, new string[] { "2", "0" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET5, new string[] { "3", "1" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_ON_NET6, new string[] { "3", "0" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_OFF_NET1, new string[] { "4", "1" });
                commandStrings.Add(LayoutCommandType.GAS_SAVER_OFF_NET2, new string[] { "4", "0" });

                //FORCED-BOILER (TBL-300 007 only)
                commandStrings.Add(LayoutCommandType.FORCED_BOILER_ON_NET1, new string[] { "5", "1" });

                //RELAY
                commandStrings.Add(LayoutCommandType.RELAY_ON, new string[] { "6", "1" });
                commandStrings.Add(LayoutCommandType.RELAY_OFF, new string[] { "7", "1" });
                commandStrings.Add(LayoutCommandType.RELAY_MAN, new string[] { "8", "1" });

                //THREE-WAYS VALVE
                commandStrings.Add(LayoutCommandType.THREE_WAYS_VALVE_DHW, new string[] { "9", "1" });
                commandStrings.Add(LayoutCommandType.THREE_WAYS_VALVE_HEATING, new string[] { "10", "1" });
                commandStrings.Add(LayoutCommandType.THREE_WAYS_VALVE_SUM, new string[] { "11", "1" });

                //BUTTONS ON WATER AND ENERGY (charge thermometers)
                commandStrings.Add(LayoutCommandType.WATER_WATER_ON_NET1, new string[] { "12", "1" });
                commandStrings.Add(LayoutCommandType.WATER_WATER_OFF_NET1, new string[] { "12", "0" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_ON_NET2, new string[] { "13", "1" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_OFF_NET2, new string[] { "14", "1" });
                commandStrings.Add(LayoutCommandType.ENERGY_ON_NET2, new string[] { "14", "0" });
                commandStrings.Add(LayoutCommandType.ENERGY_OFF_NET2, new string[] { "15", "1" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_RESET, new string[] { "15", "0" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_ON_NET3, new string[] { "16", "1" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_OFF_NET3, new string[] { "17", "0" });
                commandStrings.Add(LayoutCommandType.WATER_ENERGY_ON_NET4, new string[] { "18", "1" });

                //ENERGY THERMOMETER
                commandStrings.Add(LayoutCommandType.ENERGY_RESET, new string[] { "21", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_A, new string[] { "22", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_B, new string[] { "23", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_C, new string[] { "24", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_D, new string[] { "25", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_E, new string[] { "26", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_F, new string[] { "27", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIFF_BDG_G, new string[] { "28", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIGG_BDG_F, new string[] { "38", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIGG_BDG_G, new string[] { "39", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIGG_BDG_H, new string[] { "40", "1" });
                commandStrings.Add(LayoutCommandType.GET_TARIGG_BDG_I, new string[] { "41", "1" });
            }

            // Loaded on every request, postback or not, because each AJAX branch works from
            // _layout; it must follow the id resolution above.
            LoadLayout();      
            // Only Request.Form is read here, so an "exec" value in the query string is ignored;
            // the parameter handlers, by contrast, read their arguments through Request.Params.
            string ajaxEvent = Request.Form["exec"];

            if (ajaxEvent != null) {
				switch (ajaxEvent) {
                    case "load":
                        // Writes the layout DTO as JSON and ends the response, so nothing after
                        // this runs.
                        SerializeLayout(jsSerializer);

						break;
                    case "poll":
                        RealTimeManager.Type = ManagerType.Gui;
						Collection<VirtualResource> resources = RealTimeManager.Instance.GetRealTimeValues();

						// GetPollValues first formats values as culture-specific strings, and
						// FormatValues then parses them back into numbers or marker strings, so
						// the two calls must stay in this order.
						IList<PollDTO> pollValues = GetPollValues(resources);
                        pollValues = FormatValues(pollValues);

                        string data = jsSerializer.Serialize(pollValues);
						// Wraps the array as {"objects":[...]} with one entry per PollDTO.
						// Response.End stops the page here, which classic ASP.NET does by aborting
						// the thread, so the break is not reached.
						Response.Write("{\"objects\":" + data + "}");

						Response.End();
						break;
					case "func":
						// Convert.ToInt32 returns 0 for a missing "objid" and throws
						// FormatException for non-numeric text.
						int objId = Convert.ToInt32(Request.Form["objid"]);

                        CommandManager.Type = ManagerType.Gui;

						// Every layout object is visited, but ExecuteCommandsOnAllInstruments acts
						// only on those whose Id equals objId. The "ack" below is written whatever
						// CommandManager did, though a lookup exception escapes before it.
						foreach (LayoutObject lo in _layout.Objects) {
							ExecuteCommandsOnAllInstruments(objId, lo);
						}

                        Response.Write("{\"state\":\"ack\"}");
                        Response.End();
						break;
                    // Both parameter handlers write their answer and end the response themselves.
                    case "parameters_read":
                        ExecReadParameter();
                        break;
                    case "parameters_write":
                        ExecWriteParameter();
                        break;
				}
			}
		}

		/// <summary>
		/// Runs the matching object's command once per resource it touches: first its own
		/// ResourceId when positive, then every entry in Resources. Each run targets the network
		/// holding that resource's device and uses a one-element instrument list. The command type
		/// is FunctionCode minus one, so FunctionCode 1 becomes value 0 of LayoutCommandType.
		/// </summary>
		private void ExecuteCommandsOnAllInstruments(int objectID, LayoutObject lo) {
            if (lo.Id == objectID) {
                LayoutCommandType cmd = (LayoutCommandType)(lo.FunctionCode - 1);

                // NONE, LINK and PARAMETERS send nothing; every other type is looked up in
                // commandStrings inside ExecuteCommand.
                switch (cmd) {
                    case LayoutCommandType.NONE:
                    case LayoutCommandType.LINK:
                    case LayoutCommandType.PARAMETERS:
                        break;
                    default:
                        // With ResourceId 0 or below this step is skipped and only the Resources
                        // list is used.
                        if (lo.ResourceId > 0) {
                            // GetSelectedNetwork and GetInstrument throw ArgumentException when
                            // the device cannot be found, and nothing on this page catches it.
                            NetworkDTO selectedNetw = GetSelectedNetwork(lo.ResourceId);

                            Collection<InstrumentDTO> instr = new Collection<InstrumentDTO>();
                            instr.Add(GetInstrument(lo.ResourceId, selectedNetw));

                            selectedNetw = ExecuteCommand(lo, selectedNetw, instr);
                        }
                        // A resource whose id equals ResourceId and also appears in Resources gets
                        // the command twice, once in each step.
                        foreach (Ixvoto.BusinessObjects.Resource res in lo.Resources) {
                            NetworkDTO selectedNetw = GetSelectedNetwork(res.Id);

                            Collection<InstrumentDTO> instr = new Collection<InstrumentDTO>();
                            instr.Add(GetInstrument(res.Id, selectedNetw));

                            ExecuteCommand(lo, selectedNetw, instr);
                        }

                        break;
                }
            }
		}

        /// <summary>
        /// Traces the target port, the instrument and the command type, then sends the command's
        /// string pair through the plain or the extended network call, depending on
        /// EXTENDED_COMMANDS_START. CommandManager receives the network by ref, and the network as
        /// it leaves that call is returned.
        /// </summary>
        private NetworkDTO ExecuteCommand(LayoutObject lo, NetworkDTO selectedNetw, Collection<InstrumentDTO> instr) {
            Tracer.Entering(typeof(Layout02), System.Reflection.MethodInfo.GetCurrentMethod().Name);
            Tracer.Trace(Ixvoto.Trace.TraceLevel.Always, string.Format("selectedNetw.InterfacePort={0}", selectedNetw.InterfacePort));
            Tracer.Trace(Ixvoto.Trace.TraceLevel.Always, string.Format("instr[0].DescriptionComplete={0}", instr[0].DescriptionComplete));
            Tracer.Trace(Ixvoto.Trace.TraceLevel.Always, string.Format("LayoutCommandType={0}", (LayoutCommandType)(lo.FunctionCode - 1)));

            if ((lo.FunctionCode - 1) <= EXTENDED_COMMANDS_START)
                CommandManager.Instance.ExecuteNetworkCommand(ref selectedNetw, instr, this.commandStrings[(LayoutCommandType)(lo.FunctionCode - 1)]);
            else
                CommandManager.Instance.ExecuteNetworkExtendedCommand(ref selectedNetw, instr, this.commandStrings[(LayoutCommandType)(lo.FunctionCode - 1)]);

            Tracer.Exiting(typeof(Layout02), System.Reflection.MethodInfo.GetCurrentMethod().Name);

            return selectedNetw;
        }

        /// <summary>
        /// Produces one PollDTO for each pair of a layout resource and a real-time value with the
        /// same ResourceId, carrying the layout object's Id. An object bound to three live
        /// resources therefore yields three entries with the same id. Thermometer objects and
        /// objects without resources are left out.
        /// </summary>
        private IList<PollDTO> GetPollValues(Collection<VirtualResource> resources) {
            IList<PollDTO> pollValues = new List<PollDTO>();

            foreach (LayoutObject lo in _layout.Objects) {
                if (lo.Type != ObjectType.Thermometer && lo.Resources.Count > 0) {
                    foreach (Ixvoto.BusinessObjects.Resource res in lo.Resources) {
                        // The whole real-time list is scanned for each resource, so the work grows
                        // with resources times values.
                        foreach (VirtualResource vRes in resources) {
                            if (res.Id == vRes.ResourceId) {
                                PollDTO pollDTO = new PollDTO();

                                pollDTO.id = lo.Id;

                                // Resource type 4 is shown without decimals; all others get group
                                // separators and one decimal in the session culture. For 1234.56,
                                // "F0" gives "1235", and "#,#0.0" under en-US gives "1,234.6".
                                switch (vRes.ResourceType) {
                                    case 4:
                                        pollDTO.value = vRes.ResourceValue4Layout.ToString("F0");
                                        break;
                                    default:
                                        pollDTO.value = vRes.ResourceValue4Layout.ToString("#,#0.0", new System.Globalization.CultureInfo(this.SessionHelper.CultureCode));
                                        break;
                                }
                                pollValues.Add(pollDTO);
                            }
                        }
                    }
                }
            }

            return pollValues;
        }

        /// <summary>
        /// Parses each formatted string back into a double and replaces it with 0, a marker string
        /// or the number, so the JSON carries numbers where possible. Parsing uses the session
        /// culture's currency decimal and group separators. A value that fails to parse is logged
        /// and left as its string.
        /// </summary>
        private IList<PollDTO> FormatValues(IList<PollDTO> values) {
            foreach (PollDTO pollDTO in values) {
                try {
                    // The culture and format are rebuilt for every value, and an invalid culture
                    // code throws inside the try, where it is logged per entry like a parse
                    // failure.
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(this.SessionHelper.CultureCode);
                    System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                    nfi.NumberDecimalSeparator = ci.NumberFormat.CurrencyDecimalSeparator;
                    nfi.NumberGroupSeparator = ci.NumberFormat.CurrencyGroupSeparator;

                    double v = Convert.ToDouble(pollDTO.value, nfi);

                    // Order matters, since anything at or below -99999 is also at or below -32768.
                    // Examples: 0 becomes the integer 0, -100000 becomes "???", -40000 becomes
                    // "---", and -32767.5 stays a number.
                    if (v == 0) {
                        pollDTO.value = 0;
                    } else if (v <= -99999) {
                        pollDTO.value = "???";
                    } else if (v <= -32768) {
                        pollDTO.value = "---";
                    } else {
                        pollDTO.value = v;
                    }
                } catch (Exception ex) {
                    string log = string.Format("pollDTO.id={0} pollDTO.value={1}", pollDTO.id, pollDTO.value);
					Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, System.Reflection.MethodInfo.GetCurrentMethod().Name, null, log, ex);
                }
            }

            return values;
        }

        /// <summary>
        /// Handles "parameters_write": the posted "data" is a JSON array of id/value pairs, and
        /// each pair is written to the device found from the layout object's Unit. Unit serves as
        /// the resource id for the device lookup, and each pair's id serves as the parameter id.
        /// </summary>
        private void ExecWriteParameter() {
            int objId = Convert.ToInt32(this.Request.Params["objid"]);
            string value = this.Request.Params["data"];
            LayoutObject lo = this._layout.GetObjectById(objId);

            int instrumentId = Convert.ToInt32(lo.Unit);

            // deserializzo i dati dei parametri in SYSKEY
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            IList<PollDTO> parameters = oSerializer.Deserialize<IList<PollDTO>>(value);

            // An empty array counts as failure. The non-short-circuit &= still calls
            // WriteParameter for every pair after a failure, so the remaining parameters are still
            // written, but the overall answer becomes "err".
            bool ret = parameters.Count > 0;
            foreach (PollDTO p in parameters) {
                // per ogni paramentro invio il comando per lo scambio della lettura
                ret &= WriteParameter(instrumentId, p.id, p.value);
            }

            if (ret == true) {
                Response.Write("{\"state\":\"ack\"}");
            } else {
                // The error text comes from the dictionary for the session culture and is
                // concatenated into the JSON as is.
                Response.Write("{\"state\":\"err\", \"message\":\"" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1312) + "\"}");
            }

            Response.End();
        }

        /// <summary>
        /// Handles "parameters_read": reads one value per resource of the layout object, using the
        /// resource Id as the parameter id and the object's Unit as the device's resource id. It
        /// answers
        /// {"objects":[{"id":"&lt;objid&gt;","params":[{"id":"&lt;res&gt;","value":"&lt;val&gt;"},...]}]},
        /// so objid 7 with resources 3 and 5 gives two entries inside params.
        /// </summary>
        private void ExecReadParameter() {
            int objId = Convert.ToInt32(this.Request.Params["objid"]);

            //L'oggetto di tipo tp_params deve essere serializzato tramite lo StringBuilder e non la ScriptJavaSerializer per evitare l'insersione di parentesi graffe duplicate nel codice JSON
            StringBuilder sb = new StringBuilder("{\"objects\":[{\"id\":\"" + objId + "\",\"params\":[");

            LayoutObject lo = this._layout.GetObjectById(objId);
            int instrumentId = Convert.ToInt32(lo.Unit);
            bool ret = true;
            // Reused across iterations through ref. When ReadParameter fails it leaves the
            // previous value in place, but ret then turns false and the error answer is sent
            // instead of the built JSON.
            object value = new object();

            //inserisco nel codice JSON i parametri prelevati da SYSKEY
            foreach (Resource r in lo.Resources) {
                // Doubled braces are AppendFormat's escape for a literal { and }, so only {0} and
                // {1} are placeholders.
                string template = "{{\"id\":\"{0}\",\"value\":\"{1}\"}}";

                ret &= ReadParameter(instrumentId, r.Id, ref value);
                sb.AppendFormat(template, r.Id, value);

                //separo le coppie id-value in un array
                sb.Append(",");
            }

            // Drops the comma added after the last entry; with no resources nothing was appended,
            // and params stays an empty array.
            if (lo.Resources.Count > 0) {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append("]}]}");

            // Any failed read replaces the whole answer with an error message, so partial results
            // are not sent.
            if (ret == true) {
                Response.Write(sb.ToString());
            } else {
                Response.Write("{\"state\":\"err\", \"message\":\"" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1333) + "\"}");
            }

            Response.End();
        }

        /// <summary>
        /// Converts the business layout to its DTO and writes it with the resolver-equipped
        /// serializer built in Page_Load.
        /// </summary>
        private void SerializeLayout(JavaScriptSerializer jsSerializer) {
            LayoutDTO layoutDTO = DtoConverter.ToDto(this._layout);
            string data = jsSerializer.Serialize(layoutDTO);

            Response.Write(data);
            Response.End();
        }

		/// <summary>
		/// Loads every full layout and keeps the first whose Id, as text, equals _layoutID. The
		/// comparison is exact, so "07" does not match a layout with Id 7. Without a match _layout
		/// keeps its previous value, which is null on a new page instance.
		/// </summary>
		private void LoadLayout() {
            IList<Ixvoto.BusinessObjects.Layout> layoutList = LayoutPageManager.Instance.LoadFullLayouts();

			foreach (Ixvoto.BusinessObjects.Layout tmp in layoutList) {
				if (tmp.Id.ToString() == this._layoutID) {
					this._layout = tmp;
					break;
				}
			}
		}

        /// <summary>
        /// Finds the instrument in net whose NetworkAddress equals that of the physical device with
        /// Id res. Devices from every current physical network are checked and the first match
        /// wins. Throws ArgumentException when none matches.
        /// </summary>
        private InstrumentDTO GetInstrument(int res, NetworkDTO net) {
            CommandManager.Type = Ixvoto.Enums.ManagerType.Gui;
            IList<PhysicalNetwork> networkList = CommandManager.Instance.GetCurrentNetworks();

            foreach (PhysicalNetwork physN in networkList) {
                foreach (PhysicalDevice pd in physN.Devices) {
                    foreach (InstrumentDTO instr in net.Instruments) {
                        if (pd.NetworkAddress == instr.NetworkAddress && pd.Id == res) {
                            return instr;
                        }
                    }
                }
            }

            throw new ArgumentException();
        }

        /// <summary>
        /// Finds the physical network that holds the device with Id res, then returns the structure
        /// network whose InterfacePort equals that network's port as text. If the device's network
        /// has no structure counterpart, the search moves on to later devices, and
        /// ArgumentException is thrown only when nothing matches.
        /// </summary>
        private NetworkDTO GetSelectedNetwork(int res) {
            CommandManager.Type = Ixvoto.Enums.ManagerType.Gui;
            NetworkStructureDTO networkStructure = CommandManager.Instance.GetNetworkStructure();
            IList<PhysicalNetwork> networkList = CommandManager.Instance.GetCurrentNetworks();

            //localizzo l'interfaccia del dispositivo richiesto
            foreach (PhysicalNetwork physN in networkList) {
                foreach (PhysicalDevice pd in physN.Devices) {
                    if (pd.Id == res) {
                        //localizzo il network della struttura richiesta
                        foreach (NetworkDTO net in networkStructure.Networks) {
                            // Ports are compared as text, so a physical port 3 matches a structure
                            // port "3".
                            if (physN.InterfacePort.ToString() == net.InterfacePort) {
                                return net;
                            }
                        }
                    }
                }
            }

            //eccezione solo se l'instrument non viene localizzato che non viene localizzato
            throw new ArgumentException();
        }

        /// <summary>
        /// Hooks the toolbar handler during init, so the Back click is handled when the postback is
        /// processed.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            this.ToolBar1.ButtonClick += new ButtonClickEventHandler(ToolBar1_ButtonClick);
        }

        /// <summary>
        /// Only the Back button is acted on; it leads to Layout01.aspx through ilbNext_Click.
        /// </summary>
        private void ToolBar1_ButtonClick(object sender, ToolbarEventArgs ea) {
            if (ea.ToolbarButtonType == ToolbarButtonType.Back) {
                ilbNext_Click(this, EventArgs.Empty);
            }
        }

        public void ilbNext_Click(object sender, EventArgs e) {
            // Response.Redirect with a single argument also ends the current response.
            Response.Redirect("/Tools/Layout01.aspx");
        }


        #region Read/Write Parameter Communication Methods

        /// <summary>
        /// Writes one parameter. It resolves the device by resource id and the parameter by id on
        /// that device, returning false if either is missing. It then passes CommandManager the
        /// device's port, address, family, code and firmware release, the parameter's id, type and
        /// decimal positions, the value as text, the session language and the session id, and
        /// returns the manager's result.
        /// </summary>
        private bool WriteParameter(int resourceId, int paramId, object value) {
            //istanzio il device dal numero di nodo di rete
            PhysicalDevice physDev = this.getDeviceByResource(resourceId);

            if (physDev == null) {
                return false;
            }

            //istanzio il parametro
            Parameters param = this.getParameterByIdAndDevice(paramId, physDev);

            if (param == null) {
                return false;
            }

            int languageId = (int)this.SessionHelper.LanguageID;

            bool ret = CommandManager.Instance.WriteParameterValueFormatted(
                physDev.Network.InterfacePort, physDev.NetworkAddressNumber, (int)physDev.MicroFamily, (int)physDev.PoliCode, (int)physDev.FwRelease,
                param.ParamID, value.ToString(), param.ParamType, param.ParamDecPos,
                languageId, Session.SessionID);

            return ret;
        }

        /// <summary>
        /// Uses the same lookups as WriteParameter. On success value is replaced by what
        /// CommandManager read, and true is returned whatever the value holds; on a failed lookup
        /// value is left untouched.
        /// </summary>
        private bool ReadParameter(int resourceId, int paramId, ref object value) {
            //istanzio il device dal numero di nodo di rete
            PhysicalDevice physDev = this.getDeviceByResource(resourceId);

            if (physDev == null) {
                return false;
            }

            //istanzio il parametro
            Parameters param = this.getParameterByIdAndDevice(paramId, physDev);

            if (param == null) {
                return false;
            }

            //eseguo la lettura del parametro
            value = CommandManager.Instance.ReadParameterValue(physDev.Network.InterfacePort, physDev.NetworkAddressNumber, (int)physDev.MicroFamily, (int)physDev.PoliCode, (int)physDev.FwRelease, param);

            return true;
        }

        /// <summary>
        /// Fetches the device's whole parameter list on every call, so reading or writing n
        /// parameters triggers n list reads. Returns the first entry with the requested ParamID. A
        /// missing id is logged as Error and any exception, including one from the read itself, as
        /// Critical; both cases return null.
        /// </summary>
        private Parameters getParameterByIdAndDevice(int paramId, PhysicalDevice device) {
            try {
                //prelevo tutti i parametri del device.FirmwareRelease
                Collection<Parameters> paramList = CommandManager.Instance.ReadParameters(device.Network.InterfacePort, device.NetworkAddressNumber, (int)device.MicroFamily, (int)device.PoliCode, (int)device.FwRelease, Session.SessionID);

                //Ciclo per ogni parametro questo device
                foreach (Parameters param in paramList) {
                    //quando l'id passato nella lista dei parametri corrisponde all'id richiesto ritorno il parametro letto
                    if (param.ParamID == paramId) {
                        return param;
                    }
                }

                string message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1334) + " " + String.Format("device.Id={0} device.Description={1} paramId={2}", device.Id, device.Description, paramId);
                Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, System.Reflection.MethodInfo.GetCurrentMethod().Name, null, message);

                return null;
            } catch (Exception e) {
                string message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1025) + " " + String.Format("device.Id={0} device.Description={1} paramId={2}", device.Id, device.Description, paramId);
                Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Critical, this, System.Reflection.MethodInfo.GetCurrentMethod().Name, null, message, e);

                return null;
            }
        }

        /// <summary>
        /// Returns the first device in any current network whose Id equals resourceId. Otherwise it
        /// logs a Critical trace and returns null, which the read and write methods turn into
        /// false.
        /// </summary>
        private PhysicalDevice getDeviceByResource(int resourceId) {
            IList<PhysicalNetwork> networkList = CommandManager.Instance.GetCurrentNetworks();

            //localizzo l'interfaccia del dispositivo richiesto
            foreach (PhysicalNetwork physN in networkList) {
                //per ogni device di questo nodo controllo se è quello che ho cercato di inviare il comando in base all'id della risorsa
                foreach (PhysicalDevice physD in physN.Devices) {
                    if (physD.Id == resourceId) {
                        return physD;
                    }
                }
            }

            //inserimento del log con la motivazione del mancato censimento del dispositivo
            string message = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1334) + " " + String.Format("resourceId={0}", resourceId);
            Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Critical, this, System.Reflection.MethodInfo.GetCurrentMethod().Name, null, message);

            //se il dispositivo di target non viene localizzato ritorno null
            return null;
        }

        #endregion

        #region LayoutRendering
        /// <summary>
        /// Visualizza la stringa del contenuto dello stage
        /// </summary>
        private void Render() {
            //aggiunge al fondo della parte alta della pagina la stringa utile a visualizzare lo stage
            this.litLayoutSelect.Text = @"<div id=§ctl00_WkaFilterArea§ class=§wkaFilterArea§></div> <!-- END [wkaFilterArea] -->		
		<div id=§ctl00_WkaContentArea§ class=§wkaContentArea§>

			<div id=§boxToolsWidgetLayoutRuntime§ class=§layWaitLoading§>
	        <!-- ### LOCALIZATION ### -->
			<script language=§JavaScript§ type=§text/JavaScript§>
					
					var layout_localization = {
						'params_read': '" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 527) + @"',
						'params_write': '" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 528) + @"'
					};
				
			</script>
				<!-- ### WAIT-LOADING ### -->

				<div id=§layLoader§ class=§generalmessage updateprogress§>
					<p><img src=§" + "/media/img/Common/Ajax/Progress.gif" + @"§ alt=§" + "" + @"§/>" + DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1177) + @"</p>
				</div>
	
				<div id=§boxStage§>
	
					<div id=§boxContainer§>
					
					</div>
	
				</div>
			
			</div>
		
		" ;

            //rimpiazzo la stringa con i doppio apici
            this.litLayoutSelect.Text = this.litLayoutSelect.Text.Replace('§', '\"');
        }

        #endregion

        /// <summary>
        /// Left empty; the visible content of this page comes from Render.
        /// </summary>
        protected override void SetImages() {
        }

        protected override void SetLabels() {
        }

        #region Title

        /// <summary>
        /// Builds the page title from two localized levels and a localized step label followed by "
        /// 2".
        /// </summary>
        protected override void SetTitle() {
            //"Tools / Setup / Layout"
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 71));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 7));
            this.PageTitle1.AddStep(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1147) + " 2");
        }

        #endregion

    }
}
