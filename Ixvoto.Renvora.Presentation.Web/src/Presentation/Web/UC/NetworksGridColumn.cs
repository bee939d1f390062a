/*
 * Builds the HTML fragments for one column of a three-level grid of networks, devices and
 * resources: a col element for the colgroup, a header cell, and one data cell per row. The owning
 * NetworksGrid supplies the culture code for localized header text and answers selection,
 * scan-range, name and delay queries. The column itself keeps only its type, visibility and width.
 * DataRendering dispatches on the column type: it handles the selector, color and icon columns
 * directly and passes level-specific data columns to one of three private renderers, each of which
 * casts the row object to the matching DTO. A hidden column returns an empty string from
 * ColGroupRendering, HeaderRendering and DataRendering, so a caller can concatenate the output of
 * every column without filtering.
 */
namespace Ixvoto.Presentation.Web.UC
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Web.UI.HtmlControls;
    using Ixvoto.Renvora.Common;
    using Ixvoto.Business;
    using Ixvoto.Dictionary;
    using Ixvoto.Common;
    using Ixvoto.Presentation.Common;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Enums;


    /// <summary>
    /// One column definition of a NetworksGrid. Its Type decides which markup each rendering method
    /// emits. Visible and Width let the grid hide a column or override its default header width.
    /// </summary>
    public class NetworksGridColumn
    {
        /// <summary>
        /// Back-reference to the owning grid. Header text, selection checks and edit values all go
        /// through it, so it must be non-null before any rendering method reaches a case that reads
        /// Father.
        /// </summary>
        NetworksGrid _father = null;
        /// <summary>
        /// Empty has no case of its own. In ColGroupRendering it falls to the default "sgnData"
        /// col, and in HeaderRendering and DataRendering it produces an empty string.
        /// </summary>
        ColumnType _type = ColumnType.Empty;
        bool _visible = true;
        /// <summary>
        /// Zero means no explicit width, so OpenTh falls back to the per-type default. Any positive
        /// value replaces that default and also sets the width of a merged icon or command header.
        /// </summary>
        int _width = 0;

        public NetworksGrid Father
        {
            set { _father = value; }
            get { return _father; }
        }


        public Ixvoto.Presentation.Web.UC.ColumnType Type
        {
            set { _type = value; }
            get { return _type; }
        }


        public bool Visible
        {
            set { _visible = value; }
            get { return _visible; }
        }


        public int Width
        {
            set { _width = value; }
            get { return _width; }
        }


        /// <summary>
        /// Creates a visible, typeless column. Width keeps its field default of 0, and Type must be
        /// set before the column renders anything except a "sgnData" col.
        /// </summary>
        public NetworksGridColumn(NetworksGrid father)
        {
            Father = father;
            Type = ColumnType.Empty;
            Visible = true;
        }


        /// <summary>
        /// Width is not set here and stays 0, so headers use OpenTh's per-type default widths until
        /// the caller assigns Width.
        /// </summary>
        public NetworksGridColumn(NetworksGrid father, ColumnType type, bool visible)
        {
            Father = father;
            Type = type;
            Visible = visible;
        }


        /// <summary>
        /// Groups the types into three col classes: icon and alarm-status columns get "sgnIco", the
        /// three command columns get "sgnCmd", and every other type, Empty included, gets
        /// "sgnData". A hidden column emits no col, matching its missing header and data cells so
        /// the column counts stay aligned.
        /// </summary>
        public string ColGroupRendering()
        {
            if (Visible)
            {
                switch (Type)
                {
                    case ColumnType.Icon:
                    case ColumnType.Level1AlarmStatus:
                    case ColumnType.Level2AlarmStatus:
                    case ColumnType.Level3AlarmStatus:
                        return "<col class=\"sgnIco\" />";
                    case ColumnType.CommandSelect:
                    case ColumnType.CommandSelectExclusive:
                    case ColumnType.CommandColor:
                        return "<col class=\"sgnCmd\" />";
                    default:
                        return "<col class=\"sgnData\" />";
                }
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Icon, command and alarm-status columns share merged header cells. Only the column whose
        /// type equals _mergedColumnsInfo.LeaderColumn emits a th, spanning ColSpan columns; the
        /// others return an empty string so the row is not widened. Example: Icon and CommandSelect
        /// with LeaderColumn Icon and ColSpan 2 give one th colspan="2" from Icon and nothing from
        /// CommandSelect.
        /// </summary>
        public string HeaderRendering(MergedColumnsInfo _mergedColumnsInfo)
        {
            if (Visible)
            {
                switch (Type)
                {
                    case ColumnType.Icon:
                    case ColumnType.CommandSelect:
                    case ColumnType.CommandSelectExclusive:
                    case ColumnType.CommandColor:
                    case ColumnType.Level1AlarmStatus:
                    case ColumnType.Level2AlarmStatus:
                    case ColumnType.Level3AlarmStatus:
                        // _mergedColumnsInfo is dereferenced only in this branch, so data-column
                        // headers never touch it.
                        if (_mergedColumnsInfo.LeaderColumn == Type)
                        {
                            // The merged header gets a width attribute only from an explicit
                            // positive Width. Unlike OpenTh, it has no default width.
                            if (Width > 0)
                                return "<th scope=\"col\" width=\"" + Width + "\" colspan=\"" + _mergedColumnsInfo.ColSpan + "\"></th>";
                            else
                                return "<th scope=\"col\" colspan=\"" + _mergedColumnsInfo.ColSpan + "\"></th>";
                        }
                        else
                        {
                            return string.Empty;
                        }
                    // Each remaining header looks up its caption in DictionaryFacade with the
                    // grid's culture code and wraps it in OpenTh. The number passed to OpenTh is
                    // the width used when Width is 0; passing 0 means the th gets no width
                    // attribute at all.
                    case ColumnType.Level1Interface:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 289) + "</th>";
                    case ColumnType.Level1DevicesCount:
                        return OpenTh(50) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 302) + "</th>";
                    case ColumnType.Level1License:
                        {
                            // The caption for this column depends on DataAcquisitionManager.Type
                            // rather than on anything in the grid. An OPC manager gets one
                            // dictionary item, and every other manager type gets another.
                            if (DataAcquisitionManager.Type == Ixvoto.Enums.ManagerType.OPC)
                            {
                                return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 982) + "</th>";
                            }
                            else
                            {
                                return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1317) + "</th>";
                            }
                        }
                    case ColumnType.Level1Port:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 176) + "</th>";
                    // Profile and ProfileSelect share one caption and a default width of 200, so
                    // the read-only and dropdown variants look the same in the header row.
                    case ColumnType.Level1Profile:
                    case ColumnType.Level1ProfileSelect:
                        return OpenTh(200) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1072) + "</th>";
                    case ColumnType.Level1ScanRange:
                        return OpenTh(250) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1180) + "</th>";
                    case ColumnType.Level1Protocol:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1026) + "</th>";
                    // The device-level name, address, profile and state headers pass 0 and get no
                    // width unless Width is set. The command-result and status headers further
                    // down default to 100.
                    case ColumnType.Level2Address:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 176) + "</th>";
                    case ColumnType.Level2PhysicalName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 472) + "</th>";
                    // LogicalName, LogicalNameEdit, CalculatedName and DefaultName all read the
                    // same dictionary item, so an edit column and its read-only counterparts show
                    // identical captions.
                    case ColumnType.Level2LogicalName:
                    case ColumnType.Level2LogicalNameEdit:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 480) + "</th>";
                    case ColumnType.Level2CalculatedName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 480) + "</th>";
                    case ColumnType.Level2DefaultName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 480) + "</th>";
                    case ColumnType.Level2PhysicalShortName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30033) + "</th>";
                    case ColumnType.Level2LogicalShortName:
                    case ColumnType.Level2LogicalShortNameEdit:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30034) + "</th>";
                    case ColumnType.Level2CalculatedShortName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30035) + "</th>";
                    case ColumnType.Level2Profile:
                    case ColumnType.Level2ProfileSelect:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1072) + "</th>";
                    case ColumnType.Level2DeviceState:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1043) + "</th>";
                    case ColumnType.Level2CommandResult:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1022) + "</th>";
                    case ColumnType.Level2DigitalStatus:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1043) + "</th>";
                    case ColumnType.Level2AnalogValue:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 393) + "</th>";
                    case ColumnType.Level2ParameterEdit:
                        return OpenTh(100) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1511) + "</th>";
                    case ColumnType.Level2ResourcesCount:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1178) + "</th>";
                    case ColumnType.Level3Code:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1186) + "</th>";
                    case ColumnType.Level3PhysicalName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1188) + "</th>";
                    // Resource-level names follow the device pattern: the logical, edit and
                    // calculated variants share one caption. The short-name variants each have
                    // their own.
                    case ColumnType.Level3LogicalName:
                    case ColumnType.Level3LogicalNameEdit:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 480) + "</th>";
                    case ColumnType.Level3CalculatedName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 480) + "</th>";
                    case ColumnType.Level3PhysicalShortName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30039) + "</th>";
                    case ColumnType.Level3LogicalShortName:
                    case ColumnType.Level3LogicalShortNameEdit:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30040) + "</th>";
                    case ColumnType.Level3CalculatedShortName:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 30041) + "</th>";
                    // The alarm delay and its edit variant share one caption, so only the cell
                    // content shows whether the column is editable.
                    case ColumnType.Level3AlarmDelayEdit:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1187) + "</th>";
                    case ColumnType.Level3AlarmDelay:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1187) + "</th>";
                    case ColumnType.Level3AlarmElapsedTime:
                        return OpenTh(0) + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1318) + "</th>";
                    // Empty and any type without a case here produce no header cell.
                    default:
                        return "";
                }
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// genericHardware must be the DTO for the row's level: NetworksGridNetworkDTO for One,
        /// NetworksGridDeviceDTO for Two, NetworksGridResourceDTO for Three. The selector cases
        /// cast according to level, while the LevelN data cases cast according to Type, so a Level2
        /// column rendered on a network row throws InvalidCastException.
        /// </summary>
        public string DataRendering(object genericHardware, Level level)
        {
            String rendering;
            if (Visible)
            {
                switch (Type)
                {
                    // The color picker cell is the same for every level and row: a read-only text
                    // input with empty id, name and value, styled only through its two CSS
                    // classes.
                    case ColumnType.CommandColor:
                        {
                            rendering = "<td><input type=\"text\" readonly=\"readonly\" id=\"" +
                                            "\" name=\"" +
                                            "\" class=\"" + "inpColorPicker" + " " + "inpcolpickNocolor" +
                                            "\" value=\"\" />" +
                                        "</td>";
                        }
                        break;

                    // Renders one checkbox per row. The name and id are a level prefix (chkifc_,
                    // chkdev_, chkres_) plus the row Id, so a posted field identifies both the
                    // level and the row. Example: an enabled, selected device with Id "12" gives
                    // name="chkdev_12" checked="checked".
                    case ColumnType.CommandSelect:
                        {
                            String disabled = string.Empty;
                            String selectedChecked = string.Empty;
                            switch (level)
                            {
                                case Level.One:
                                    {
                                        NetworksGridNetworkDTO network = (NetworksGridNetworkDTO)genericHardware;
                                        // A network whose Status is Empty is disabled and never
                                        // checked, even if the grid reports it selected, because
                                        // selectedChecked is left empty. Browsers do not submit
                                        // disabled inputs.
                                        if (network.Status == Ixvoto.Enums.PhysicalNetworkStatus.Empty)
                                        {
                                            disabled =  " disabled=\"disabled\"";
                                        }
                                        else
                                        {
                                            if (Father.IsNetworkSelected(network))
                                            {
                                                selectedChecked = " checked=\"checked\"";
                                            }
                                            else
                                            {
                                                selectedChecked = string.Empty;
                                            }
                                        }
                                        rendering = string.Format("<td><input class=\"sgnSelector\" type=\"checkbox\" value=\"on\" name=\"chkifc_{0}\" id=\"chkifc_{0}\"{1}{2} /></td>", network.Id, selectedChecked, disabled);
                                    }
                                    break;
                                case Level.Two:
                                    {
                                        NetworksGridDeviceDTO device = (NetworksGridDeviceDTO)genericHardware;
                                        // Disabled devices get the same treatment: a disabled,
                                        // unchecked box, and the grid's selection state is not
                                        // consulted.
                                        if (!device.Enabled)
                                        {
                                            disabled = " disabled=\"disabled\"";
                                        }
                                        else
                                        {
                                            if (Father.IsDeviceSelected(device))
                                            {
                                                selectedChecked = " checked=\"checked\"";
                                            }
                                            else
                                            {
                                                selectedChecked = string.Empty;
                                            }
                                        }
                                        rendering = string.Format("<td><input class=\"sgnSelector\" type=\"checkbox\" value=\"on\" name=\"chkdev_{0}\" id=\"chkdev_{0}\"{1}{2} /></td>", device.Id, selectedChecked, disabled);
                                    }
                                    break;
                                case Level.Three:
                                    {
                                        // Resource rows have no disabled case, so only the grid's
                                        // selection decides the checked attribute. The format
                                        // string has no slot for a disabled attribute.
                                        NetworksGridResourceDTO resource = (NetworksGridResourceDTO)genericHardware;
                                        if (Father.IsResourceSelected(resource))
                                        {
                                            selectedChecked = " checked=\"checked\"";
                                        }
                                        else
                                        {
                                            selectedChecked = string.Empty;
                                        }
                                        rendering = string.Format("<td><input class=\"sgnSelector\" type=\"checkbox\" value=\"on\" name=\"chkres_{0}\" id=\"chkres_{0}\"{1} /></td>", resource.Id, selectedChecked);
                                    }
                                    break;
                                // Any other level returns an empty string straight away, so no
                                // cell is emitted for that row.
                                default:
                                    return "";
                            }
                        }
                        break;

                    // Renders one radio button per row. All rows of a level share the same name
                    // (radifc, raddev, radres), so the browser lets only one be chosen per level.
                    // The chosen row comes back as the value, which is the prefix plus the Id,
                    // e.g. "raddev12".
                    case ColumnType.CommandSelectExclusive:
                        {
                            switch (level)                           
                            {
                                case Level.One:
                                    {
                                        NetworksGridNetworkDTO network = (NetworksGridNetworkDTO)genericHardware;
                                        if (Father.IsNetworkSelected(network))
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"radifc\" value=\"radifc" + network.Id + "\" checked=\"checked\" /></td>";
                                        }
                                        else
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"radifc\" value=\"radifc" + network.Id + "\" /></td>";
                                        }
                                    }
                                    break;
                                case Level.Two:
                                    {
                                        NetworksGridDeviceDTO device = (NetworksGridDeviceDTO)genericHardware;
                                        if (Father.IsDeviceSelected(device))
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"raddev\" value=\"raddev" + device.Id + "\" checked=\"checked\" /></td>";
                                        }
                                        else
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"raddev\" value=\"raddev" + device.Id + "\" /></td>";
                                        }
                                    }
                                    break;
                                case Level.Three:
                                    {
                                        NetworksGridResourceDTO resource = (NetworksGridResourceDTO)genericHardware;
                                        if (Father.IsResourceSelected(resource))
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"radres\" value=\"radres" + resource.Id + "\" checked=\"checked\" /></td>";
                                        }
                                        else
                                        {
                                            rendering = "<td><input class=\"sgnSelector\" type=\"radio\" name=\"radres\" value=\"radres" + resource.Id + "\" /></td>";
                                        }
                                    }
                                    break;
                                default:
                                    return "";
                            }
                        }
                        break;

                    // The icon cell is a th, not a td. The local named enabled holds the inverse
                    // of the DTO's Enabled flag, so a disabled device or resource gets class
                    // "disabled". Network rows and unlisted levels never do.
                    case ColumnType.Icon:
                        {
                            bool enabled = false;
                            switch (level)
                            {
                                case Level.One:
                                    enabled = false;
                                    break;
                                case Level.Three:
                                    enabled = !((NetworksGridResourceDTO)genericHardware).Enabled;
                                    break;
                                case Level.Two:
                                    enabled = !((NetworksGridDeviceDTO)genericHardware).Enabled;
                                    break;
                            }
                            if (enabled)
                            {
                                rendering = "<th class=\"disabled\"></th>";
                            }
                            else
                            {
                                rendering = "<th></th>";
                            }
                        }
                        break;

                    // Every level-1 data column casts the row to NetworksGridNetworkDTO, whatever
                    // the level argument says.
                    case ColumnType.Level1Interface:
                    case ColumnType.Level1License:
                    case ColumnType.Level1Port:
                    case ColumnType.Level1Protocol:
                    case ColumnType.Level1Profile:
                    case ColumnType.Level1ProfileSelect:
                    case ColumnType.Level1DevicesCount:
                    case ColumnType.Level1ScanRange:
                    case ColumnType.Level1AlarmStatus:
                        rendering = Level1DataRendering((NetworksGridNetworkDTO)genericHardware);
                        break;

                    // Level-2 data columns all go through Level2DataRendering, which casts to
                    // NetworksGridDeviceDTO.
                    case ColumnType.Level2Address:
                    case ColumnType.Level2PhysicalName:
                    case ColumnType.Level2LogicalName:
                    case ColumnType.Level2LogicalNameEdit:
                    case ColumnType.Level2CalculatedName:
                    case ColumnType.Level2PhysicalShortName:
                    case ColumnType.Level2LogicalShortName:
                    case ColumnType.Level2LogicalShortNameEdit:
                    case ColumnType.Level2CalculatedShortName:
                    case ColumnType.Level2DefaultName:
                    case ColumnType.Level2Profile:
                    case ColumnType.Level2ProfileSelect:

                    case ColumnType.Level2DeviceState:
                    case ColumnType.Level2ResourcesCount:
                    case ColumnType.Level2AlarmStatus:
                    case ColumnType.Level2CommandResult:
                    case ColumnType.Level2DigitalStatus:
                    case ColumnType.Level2AnalogValue:
                    case ColumnType.Level2ParameterEdit:
                        rendering = Level2DataRendering((NetworksGridDeviceDTO)genericHardware);
                        break;

                    // Level-3 data columns all go through Level3DataRendering, which casts to
                    // NetworksGridResourceDTO.
                    case ColumnType.Level3Code:
                    case ColumnType.Level3PhysicalName:
                    case ColumnType.Level3LogicalName:
                    case ColumnType.Level3LogicalNameEdit:
                    case ColumnType.Level3CalculatedName:
                    case ColumnType.Level3PhysicalShortName:
                    case ColumnType.Level3LogicalShortName:
                    case ColumnType.Level3LogicalShortNameEdit:
                    case ColumnType.Level3CalculatedShortName:
                    case ColumnType.Level3AlarmDelay:
                    case ColumnType.Level3AlarmDelayEdit:
                    case ColumnType.Level3AlarmStatus:
                    case ColumnType.Level3AlarmElapsedTime:
                        rendering = Level3DataRendering((NetworksGridResourceDTO)genericHardware);
                        break;

                    default:
                        rendering = "";
                        break;
                }
            }
            else
            {
                rendering = "";
            }
            return rendering;
        }


        /// <summary>
        /// Produces the network-row cell for the current Type. Plain value cells insert the DTO
        /// property's string form directly between td tags. The two select columns build their
        /// markup in the StringBuilder.
        /// </summary>
        private String Level1DataRendering(NetworksGridNetworkDTO network)
        {
            StringBuilder rendering = new StringBuilder();
            switch (Type)
            {
                case ColumnType.Level1AlarmStatus:
                    // The network-level alarm cell always shows the active animated icon; no
                    // property of the network is read here.
                    return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmActiveAnimated.gif\" /></td>";

                case ColumnType.Level1Interface:
                    return "<td>" + network.DeviceType + "</td>";

                case ColumnType.Level1License:
                    return "<td>" + network.InterfacePort + "</td>";

                case ColumnType.Level1Port:
                    return "<td>" + network.Address + "</td>";

                case ColumnType.Level1Protocol:
                    return "<td>" + network.Protocol + "</td>";

                case ColumnType.Level1Profile:
                    // The profile enum is converted to int and used as the key into
                    // FieldBusCommunicationDictionary, whose entry's text is shown.
                    return "<td>" + EnglishDictionaryConstants.FieldBusCommunicationDictionary[(int)network.ScanAdapterProfile].ToString() + "</td>";

                // Dropdown named "fieldbusifc" plus the network Id. Its options come from the
                // dictionary filtered by an interface type string. That string is
                // network.DeviceType when it is set. Otherwise it is derived from
                // ScanAdapterProfile: ADAPTERCAN2LAN gives "LAN ADAPTER", WIFIADAPTERCAN2LAN gives
                // "LAN ADAPTER WiFi", and any other profile keeps "PC INTERFACE".
                case ColumnType.Level1ProfileSelect:
                    {
                        rendering.Remove(0, rendering.Length);
                        rendering.Append("<td><select name=\"fieldbusifc").Append(network.Id).Append("\">");
                        String type = "PC INTERFACE";

                        if (network.DeviceType == null)
                        {
                            switch(network.ScanAdapterProfile)
                            {
                                case FieldBusCommunicationSettings.ADAPTERCAN2LAN:
                                    type = "LAN ADAPTER";
                                    break;
                                case FieldBusCommunicationSettings.WIFIADAPTERCAN2LAN:
                                    type = "LAN ADAPTER WiFi";
                                    break;
                            }

                        }
                        else
                        {
                            type = network.DeviceType;
                        }
                        // The option whose key equals the network's current profile is marked
                        // selected. If the profile is not in the filtered list, no option carries
                        // selected and the browser shows the first one.
                        foreach (KeyValuePair<Int32, string> item in EnglishDictionaryConstants.FieldBusCommunicationDictionaryForDiscoverByInterfaceType(type))
                        {
                            if (item.Key == (int)network.ScanAdapterProfile)
                                rendering.Append("<option value=\"").Append(item.Key).Append("\" selected=\"selected\">").Append(item.Value).Append("</option>");
                            else
                                rendering.Append("<option value=\"").Append(item.Key).Append("\">").Append(item.Value).Append("</option>");
                        }
                        rendering.Append("</select></td>");
                        return rendering.ToString();
                    }

                // A nested table with four 0-14 selectors: start family and start address after
                // the first caption, end family and end address after the second. Each select name
                // is its prefix plus the network Id. The preselected values come from the grid,
                // not from the network DTO.
                case ColumnType.Level1ScanRange:
                    {
                        Int16 startFamily = Father.StartFamily(network);
                        Int16 endFamily = Father.EndFamily(network);
                        Int16 startAddress = Father.StartAddress(network);
                        Int16 endAddress = Father.EndAddress(network);
                        rendering.Remove(0, rendering.Length);
                        rendering.Append("<td><table class=\"rangefromto\"><tr><td>");
                        rendering.Append(DictionaryFacade.GetDictionaryItem(Father.CultureCode, 0, 10));
                        rendering.Append("</td><td>");
                        // The Int16 values widen to the Int32 parameter, and network.Id is passed
                        // as the string suffix of the select name.
                        rendering.Append(RangeSelectorRendering("startfamilyifc", network.Id, startFamily));
                        rendering.Append("</td><td>");
                        rendering.Append(RangeSelectorRendering("startaddressifc", network.Id, startAddress));
                        rendering.Append("</td><td></td><td>");
                        rendering.Append(DictionaryFacade.GetDictionaryItem(Father.CultureCode, 0, 11));
                        rendering.Append("</td><td>");
                        rendering.Append(RangeSelectorRendering("endfamilyifc", network.Id, endFamily));
                        rendering.Append("</td><td>");
                        rendering.Append(RangeSelectorRendering("endaddressifc", network.Id, endAddress));
                        rendering.Append("</td></tr></table></td>");
                        return rendering.ToString();
                    }


                case ColumnType.Level1DevicesCount:
                    // Shows the number of devices in network.Devices, so the collection must be
                    // non-null for this column.
                    return "<td>" + network.Devices.Count + "</td>";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Produces the device-row cell for the current Type. Text names go through
        /// HttpUtility.HtmlEncode. A type with no case falls through the switch and returns a
        /// single space instead of a td.
        /// </summary>
        private String Level2DataRendering(NetworksGridDeviceDTO device)
        {
            StringBuilder rendering = new StringBuilder();
            switch (Type)
            {
                case ColumnType.Level2AlarmStatus:
                    // HasActiveAlarm chooses between the animated active icon and the sleeping
                    // icon.
                    if (device.HasActiveAlarm)
                        return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmActiveAnimated.gif\" /></td>";
                    else
                        return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmSleeping.gif\" /></td>";
                    
                case ColumnType.Level2Address:
                    return "<td>" + device.NetworkAddress + "</td>";

                case ColumnType.Level2PhysicalName:
                    return "<td>" + HttpUtility.HtmlEncode(device.PhysicalName) + "</td>";

                case ColumnType.Level2LogicalName:
                    return "<td>" + HttpUtility.HtmlEncode(device.LogicalName) + "</td>";

                case ColumnType.Level2LogicalNameEdit:
                    // Editable name input named "descriptiondev" plus the device Id. It is
                    // prefilled from Father.DeviceName(device) rather than from the DTO, and the
                    // value is HTML-encoded so quotes in the name cannot end the attribute.
                    return "<td><input type=\"text\" name=\"descriptiondev" + device.Id + "\" id=\"descriptiondev" + device.Id + "\" value=\"" + HttpUtility.HtmlEncode(Father.DeviceName(device)) + "\" /></td>";

                case ColumnType.Level2CalculatedName:
                    return "<td>" + HttpUtility.HtmlEncode(device.CalculatedName) + "</td>";

                case ColumnType.Level2PhysicalShortName:
                    return "<td>" + HttpUtility.HtmlEncode(device.PhysicalShortName) + "</td>";

                case ColumnType.Level2LogicalShortName:
                    return "<td>" + HttpUtility.HtmlEncode(device.LogicalShortName) + "</td>";

                case ColumnType.Level2LogicalShortNameEdit:
                    // Short-name edit input, built the same way as the long-name edit input above
                    // but with the "shortdescriptiondev" prefix and Father.DeviceShortName.
                    return "<td><input type=\"text\" name=\"shortdescriptiondev" + device.Id + "\" id=\"shortdescriptiondev" + device.Id + "\" value=\"" + HttpUtility.HtmlEncode(Father.DeviceShortName(device)) + "\" /></td>";

                case ColumnType.Level2CalculatedShortName:
                    return "<td>" + HttpUtility.HtmlEncode(device.CalculatedShortName) + "</td>";

                case ColumnType.Level2DefaultName:
                    // For NotResponding or NotDiscovered devices, the physical name is replaced by
                    // ten asterisks and a bracketed family, model and poli. Example: port "P1",
                    // address 5, family 3, model 7, poli 2 gives "P1 5 ********** [3 - 7.2]".
                    // Every other state shows port, address and the encoded physical name. Both
                    // branches read device.Network.
                    if (device.DeviceState == DeviceState.NotResponding || device.DeviceState == DeviceState.NotDiscovered )
                        return "<td>" + device.Network.InterfacePort + " " + device.NetworkAddress + " ********** [" + device.Family + " - " + device.ModelId + "." + device.Poli + "]</td>";
                    else
                        return "<td>" + device.Network.InterfacePort + " " + device.NetworkAddress + " " + HttpUtility.HtmlEncode(device.PhysicalName) + "</td>";

                case ColumnType.Level2Profile:
                    // Looks up the device's AdapterProfile, converted to int, in the same
                    // dictionary as the network profile column.
                    return "<td>" + EnglishDictionaryConstants.FieldBusCommunicationDictionary[(int)device.AdapterProfile] + "</td>";
                

                case ColumnType.Level2ProfileSelect:
                    {
                        rendering.Remove(0, rendering.Length);
                        rendering.Append("<td><select name=\"fieldbusdev").Append(device.Id).Append("\">");
                        // The device dropdown filters its options by the parent network's
                        // DeviceType through FieldBusCommunicationDictionaryByInterfaceType.
                        // Unlike the network-level dropdown, it has no fallback when that type is
                        // missing.
                        foreach (KeyValuePair<Int32, string> item in EnglishDictionaryConstants.FieldBusCommunicationDictionaryByInterfaceType(device.Network.DeviceType))
                        {
                            if (item.Key == (int)device.AdapterProfile)
                                rendering.Append("<option value=\"").Append(item.Key).Append("\" selected=\"selected\">").Append(item.Value).Append("</option>");
                            else
                                rendering.Append("<option value=\"").Append(item.Key).Append("\">").Append(item.Value).Append("</option>");
                        }
                        rendering.Append("</select></td>");
                        return rendering.ToString();
                    }


                case ColumnType.Level2DeviceState:
                    // Each known DeviceState maps to a localized caption, and Ready is further
                    // split on IsOnLine. Waiting renders a blank cell. Any other state prints the
                    // enum value's name unlocalized.
                    switch (device.DeviceState)
                    {
                        case DeviceState.Upgrading:
                            return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 882) + "</td>";
                        case DeviceState.Discovered:
                            return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 640) + "</td>";
                        case DeviceState.Ready:
                            if (device.IsOnLine)
                                return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 985) + "</td>";
                            else
                                return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1057) + "</td>";
                        case DeviceState.NotResponding:
                            return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1256) + "</td>";
                        case DeviceState.Auto:
                            return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 983) + "</td>";
                        case DeviceState.Waiting:
                            return "<td> </td>";
                        case DeviceState.NotDiscovered:
                            return "<td>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 1013) + "</td>";
                        default:
                            return "<td> " + device.DeviceState + " </td>";
                    }

                case ColumnType.Level2CommandResult:
                    // Only devices the grid reports as selected show a localized outcome chosen by
                    // CommandResult. Unselected devices get an empty placeholder cell with class
                    // smt_feedback and a fixed 125px width.
                    if (Father.IsDeviceSelected(device))
                    {
                        if (device.CommandResult)
                            return "<td><span>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 638) + "</span></td>";
                        else
                            return "<td><span>" + DictionaryFacade.GetDictionaryItem(Father.CultureCode, 1, 640) + "</span></td>";
                    }
                    else
                        return "<td  class=\"smt_feedback\" style=\"width:125px\"><span>&nbsp;</span></td>";

                // Fixed markup that reads nothing from the device: seven cells told apart only by
                // their class names, each holding the same placeholder image.
                case ColumnType.Level2DigitalStatus:
                    return  @"<td  class=""smt_superstatus"">
                                <table class=""sgnDevicesSuperStatusTable"">
                                <tr>
                                    <td class=""ico_standby""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
                                    <td class=""ico_compressor""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
			                        <td class=""ico_defrost""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
			                        <td class=""ico_fan""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
			                        <td class=""ico_door""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
			                        <td class=""ico_lights""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
			                        <td class=""ico_digital""><img src=""/media/img/Others/EmptySmall.gif"" /></td>
		                        </tr>
                                </table>
                            </td>";

                // The analog cell is an empty span under class smt_analog. The parameter cell is a
                // text input with no name, so browsers do not include it in a form post.
                case ColumnType.Level2AnalogValue:
                    return @"<td  class=""smt_analog""><span></span></td>";

                case ColumnType.Level2ParameterEdit:
                    return @"<td  class=""smt_parameter""><input type=""text"" style=""width: 30px""/></td>";

                case ColumnType.Level2ResourcesCount:
                    // Shows the number of entries in device.Resources, so the collection must be
                    // non-null for this column.
                    return "<td>" + device.Resources.Count + "</td>";
            }
            return  " ";
        }


        /// <summary>
        /// Produces the resource-row cell for the current Type, following the device renderer's
        /// pattern. As there, a type with no case returns a single space rather than a td.
        /// </summary>
        private String Level3DataRendering(NetworksGridResourceDTO resource)
        {
            switch (Type)
            {
                case ColumnType.Level3AlarmStatus:

                    // On shows the animated active icon, Off the sleeping icon, and Inhibited the
                    // confirmed icon. Any other state shows the not-computable icon.
                    switch (resource.AlarmState)
                    {
                        case InternalAlarmState.On:
                            return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmActiveAnimated.gif\" /></td>";

                        case InternalAlarmState.Off:
                            return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmSleeping.gif\" /></td>";

                        case InternalAlarmState.Inhibited:
                            return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmConfirmed.gif\" /></td>";

                        default:
                            return "<td class=\"ico\"><img src=\"/media/img/Networks/Alarms/AlarmNotComputable.gif\" /></td>";
                    }

                case ColumnType.Level3Code:
                    return "<td>" + resource.ResourceCode + "</td>";

                case ColumnType.Level3PhysicalName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.PhysicalName) + "</td>";

                case ColumnType.Level3LogicalName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.LogicalName) + "</td>";

                case ColumnType.Level3LogicalNameEdit:
                    // Editable name input named "descriptionres" plus the resource Id. It is
                    // prefilled with the encoded result of Father.ResourceName.
                    return "<td><input type=\"text\" name=\"descriptionres" + resource.Id + "\" id=\"descriptionres" + resource.Id + "\" value=\"" + HttpUtility.HtmlEncode(Father.ResourceName(resource)) + "\" /></td>";

                case ColumnType.Level3CalculatedName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.CalculatedName) + "</td>";

                case ColumnType.Level3PhysicalShortName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.PhysicalShortName) + "</td>";

                case ColumnType.Level3LogicalShortName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.LogicalShortName) + "</td>";

                case ColumnType.Level3LogicalShortNameEdit:
                    // Short-name edit input, named "shortdescriptionres" plus the Id and prefilled
                    // from Father.ResourceShortName.
                    return "<td><input type=\"text\" name=\"shortdescriptionres" + resource.Id + "\" id=\"shortdescriptionres" + resource.Id + "\" value=\"" + HttpUtility.HtmlEncode(Father.ResourceShortName(resource)) + "\" /></td>";

                case ColumnType.Level3CalculatedShortName:
                    return "<td>" + HttpUtility.HtmlEncode(resource.CalculatedShortName) + "</td>";


                // Only DigitalAlarm resources show a delay, and it is taken from Father.AlarmDelay
                // rather than from the DTO. Every other resource type gets a blank cell.
                case ColumnType.Level3AlarmDelay:
                    if (resource.ResourceType == ResourceType.DigitalAlarm)
                    {
                        Int32 delay = Father.AlarmDelay(resource);
                        return "<td>" + delay + "</td>";
                    }
                    else
                    {
                        return "<td> </td>";
                    }

                // The edit input, named "delayres" plus the Id, exists only for DigitalAlarm
                // resources. Other rows post no delay field.
                case ColumnType.Level3AlarmDelayEdit:
                    if (resource.ResourceType == ResourceType.DigitalAlarm)
                    {
                        Int32 delay = Father.AlarmDelay(resource);
                        return "<td><input type=\"text\" name=\"delayres" + resource.Id + "\" id=\"delayres" + resource.Id + "\" value=\"" + delay + "\" /></td>";
                    }
                    else
                    {
                        return "<td> </td>";
                    }

                case ColumnType.Level3AlarmElapsedTime:
                    // The elapsed time is shown in a span whose title attribute includes
                    // AlarmActiveSince, so browsers show that value as a tooltip.
                    return "<td><span title=\"" + 50 + ": " + resource.AlarmActiveSince +  "\">" + resource.AlarmElapsedTime + "</span></td>";
            }
            return " ";
        }


        /// <summary>
        /// Opens a header cell, choosing the width by priority: a positive Width first, then a
        /// positive defaultWidth, otherwise no width attribute. Example: Width 0 and defaultWidth
        /// 100 give width="100"; Width 80 gives width="80" whatever the default.
        /// </summary>
        private String OpenTh(int defaultWidth)
        {
            if (Width > 0)
                return "<th scope=\"col\" width=\"" + Width + "\">";
            else
            {
                if (defaultWidth > 0)
                    return "<th scope=\"col\" width=\"" + defaultWidth + "\">";
                else
                    return "<th scope=\"col\" >";
            }

        }

        /// <summary>
        /// Builds a select named nameSuffix followed by recordId, e.g. "startfamilyifc" and "7"
        /// give "startfamilyifc7". It has fifteen options, 0 through 14 inclusive. Each value is
        /// unpadded, while its label is zero-padded to two digits by the "00" format, so 3 shows as
        /// "03".
        /// </summary>
        private String RangeSelectorRendering(String nameSuffix, String recordId, Int32 selectedValue)
        {
            StringBuilder rendering = new StringBuilder();
            rendering.Append("<select name=\"").Append(nameSuffix).Append(recordId).Append("\">");
            for (int i = 0; i <= 14; i++)
            {
                // Only an exact match marks an option selected. A selectedValue outside 0-14
                // leaves none selected, and the browser then shows "00".
                if (i == selectedValue)
                    rendering.Append("<option value=\"").Append(i).Append("\" selected=\"selected\">").Append(i.ToString("00")).Append("</option>");
                else
                    rendering.Append("<option value=\"").Append(i).Append("\" >").Append(i.ToString("00")).Append("</option>");
            }
            rendering.Append("</select>");
            return rendering.ToString();
        }

    }
}
