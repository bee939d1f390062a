namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section that filters the device rows of the networks grid by their description.
    /// The client script reads which grid column holds the description (1-based) and whether that
    /// cell holds text or an input from the hidden fields sgnFilterShow_devDescCol and
    /// sgnFilterShow_devNodeType.
    /// </summary>
    public class NetworkFilterDevicesSection : NetworkFilterSection
    {
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();
        private int _columnDescriptionPosition1Based = 1;
        private NetworksFilterChildNodeType _childNodeType = NetworksFilterChildNodeType.Text;

        /// <summary>
        /// Gets or sets the 1-based position of the grid column that holds the device description.
        /// </summary>
        public int ColumnDescriptionPosition1Based
        {
            get { return _columnDescriptionPosition1Based; }
            set { _columnDescriptionPosition1Based = value; }
        }

        /// <summary>
        /// Gets or sets the kind of node (text or input) that holds the description in the grid cell.
        /// </summary>
        public NetworksFilterChildNodeType ChildNodeType
        {
            get { return _childNodeType; }
            set { _childNodeType = value; }
        }

        public NetworkFilterDevicesSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            string title = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.FILTER_DEVICES_1);
            string applyToolTip = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.Apply);

            _htmlStringBuilder.Append("<h6><span>").Append(title).Append(@"</span></h6>
            <table id=""sgnFilterShow_Devices"">
                <tr>
                    <td>
                        <input id=""sgnFilterShow_inpDevice"" name=""sgnFilterShow_inpDevice"" type=""text"" value="""" style=""width:150px;"" />
                        <input id=""sgnFilterShow_devDescCol"" type=""hidden"" value=""").Append(ColumnDescriptionPosition1Based).Append(@""" />
                        <input id=""sgnFilterShow_devNodeType"" type=""hidden"" value=""").Append(ChildNodeType.ToString()).Append(@""" />
                    </td>
                    <td>
                        <a href=""#"" id=""sgnFilterShow_butDevice""><img src=""/media/img/Others/Apply.png"" alt=""").Append(applyToolTip).Append(@""" /></a>
                    </td>
                </tr>
            </table>");
            return _htmlStringBuilder.ToString();
        }
    }
}
