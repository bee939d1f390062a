/*
 * Builds the commands section in one Render call from a dictionary title, the command list markup
 * from BusinessCommonControlRenderer.CommandSelect and an apply link. The link id
 * sgnFilterCommands_butApply and the list name sgnFilterSelectCommand are what the markup gives
 * page script to hook onto.
 */
namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section with the list of the site's commands (sgnFilterSelectCommand, built by
    /// BusinessCommonControlRenderer.CommandSelect) and its apply link.
    /// </summary>
    public class NetworkFilterCommandsSection : NetworkFilterSection
    {
        /// <summary>
        /// Reused across calls and emptied at the start of every Render, so one instance can render
        /// again.
        /// </summary>
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();

        public NetworkFilterCommandsSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            string title = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.COMMANDS_1);
            // The tooltip comes from the label dictionary under the generic Apply entry, not from
            // the logical-name table the title uses.
            string applyToolTip = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.Apply);

            _htmlStringBuilder.Append("<h6><span>").Append(title).Append(@"</span></h6>
            <table id=""sgnFilterCommands"">
                <tr>
                    <td>").Append(BusinessCommonControlRenderer.CommandSelect("sgnFilterSelectCommand", -1, true, CultureCode)).Append(@"</td>
                    <td>
                        <a href=""#"" id=""sgnFilterCommands_butApply""><img src=""/media/img/Others/Apply.png"" alt=""").Append(applyToolTip).Append(@""" /></a>
                    </td>
                </tr>
            </table>");
            return _htmlStringBuilder.ToString();
        }
    }
}
