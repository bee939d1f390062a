/*
 * Renders the auto-refresh section of the filter panel as an HTML string: a heading in the
 * section's culture and one checkbox whose checked state comes from AutoRefreshChecked.
 */
namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section with the auto-refresh switch of the page; client script finds it by the
    /// sgnFilterAutoRefresh_ id.
    /// </summary>
    public class NetworkFilterAutoRefreshSection : NetworkFilterSection
    {
        /// <summary>
        /// Reused by every Render call on this instance and emptied at the start of each one.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();
        /// <summary>
        /// Defaults to true, so the box renders checked unless the page clears it before rendering.
        /// </summary>
        private bool _autoRefreshChecked = true;

        /// <summary>
        /// Gets or sets a value indicating whether the auto-refresh box starts checked.
        /// </summary>
        public bool AutoRefreshChecked
        {
            get { return _autoRefreshChecked; }
            set { _autoRefreshChecked = value; }
        }

        public NetworkFilterAutoRefreshSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            // Drops the markup of a previous call; without it a second Render on the same instance
            // would return the section twice.
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            // Both texts are read from the logical-name dictionary in the current CultureCode at
            // render time, so a culture set after construction still applies.
            string title = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.AUTO_UPDATE_1);
            string text = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.ENABLE_AUTO_UPDATE_OF_THIS_PAGE_1);
            // When unchecked this is empty, and the input is written with no checked attribute at
            // all.
            string checkedAttribute = AutoRefreshChecked ? "checked=\"checked\"" : "";

            _htmlStringBuilder.Append("<h6><span>").Append(title).Append(@"</span></h6>
            <table id=""sgnFilterAutoRefresh"">
                <tr>
                    <th></th>
                    <td>
                        <input id=""sgnFilterAutoRefresh_chk"" type=""checkbox"" name=""sgnFilterAutoRefresh_chk"" ").Append(checkedAttribute)
                .Append(@"/><label for=""sgnFilterAutoRefresh_chk"">").Append(text).Append(@"</label>
                    </td>
                </tr>
            </table>");
            return _htmlStringBuilder.ToString();
        }
    }
}
