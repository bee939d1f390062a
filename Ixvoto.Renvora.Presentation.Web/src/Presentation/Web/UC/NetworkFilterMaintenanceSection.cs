namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section that shows all devices, only those on line or only those in
    /// maintenance; one radio button per option, all named sgnFilterShow_rdoMaintenance.
    /// </summary>
    public class NetworkFilterMaintenanceSection : NetworkFilterSection
    {
        /// <summary>
        /// Which devices the grid shows with respect to maintenance.
        /// </summary>
        public enum FilterMaintenanceOption
        {
            ShowAll = 0,
            OnLineOnly,
            MaintenanceOnly
        }

        /// <summary>
        /// The label of each option, by the option's value.
        /// </summary>
        private static readonly short[] OptionLabels = { DictionaryConstants.ALL_1, DictionaryConstants.ONLINE_ONLY_1, DictionaryConstants.MAINTENANCE_ONLY_1 };

        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();
        private FilterMaintenanceOption _selectedOption = FilterMaintenanceOption.ShowAll;

        /// <summary>
        /// Gets or sets the option checked when the section is rendered.
        /// </summary>
        public FilterMaintenanceOption SelectedOption
        {
            get { return _selectedOption; }
            set { _selectedOption = value; }
        }

        public NetworkFilterMaintenanceSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            string title = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.MAINTENANCE_1);

            _htmlStringBuilder.Append("<h6><span>").Append(title).Append(@"</span></h6>
            <table id=""sgnFilterShow_Maintenance"">");
            foreach (FilterMaintenanceOption option in new FilterMaintenanceOption[] { FilterMaintenanceOption.ShowAll, FilterMaintenanceOption.OnLineOnly, FilterMaintenanceOption.MaintenanceOnly })
            {
                string id = "sgnFilterShow_rdo" + option;
                _htmlStringBuilder.Append(@"
                <tr>
                    <th></th>
                    <td>
                        <input id=""").Append(id).Append(@""" type=""radio"" name=""sgnFilterShow_rdoMaintenance"" value=""").Append((int)option).Append(@""" ")
                    .Append(option == SelectedOption ? "checked=\"checked\"" : "").Append(@"/><label for=""").Append(id).Append(@""">")
                    .Append(DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, OptionLabels[(int)option])).Append(@"</label>
                    </td>
                </tr>");
            }
            _htmlStringBuilder.Append(@"
            </table>");
            return _htmlStringBuilder.ToString();
        }
    }
}
