/*
 * Renders a customize-devices filter block as an HTML string. It writes a localized heading, then
 * a table with two text inputs, each followed by an apply link whose image uses the localized
 * apply tooltip as alt text. All labels are looked up with the culture code given to the
 * constructor, on each call to Render.
 */
namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    public class NetworkFilterCustomizeDevicesSection : NetworkFilterSection 
    {
		/// <summary>
		/// Reused across Render calls and emptied at the start of each one, so repeated renders
		/// return the same markup rather than accumulating it.
		/// </summary>
		private readonly StringBuilder _htmlStringBuilder = new StringBuilder();

        public NetworkFilterCustomizeDevicesSection(string cultureCode) : base (cultureCode)
        { 
        }

        public override string Render()
        {
			this._htmlStringBuilder.Remove(0, this._htmlStringBuilder.Length);

			string tmpTitle = DictionaryFacade.GetDictionaryItem(this.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.CustomizeDevicesTitle);
			string tmpApplyToolTip = DictionaryFacade.GetDictionaryItem(this.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.Apply);
			string tmpFromLabel = DictionaryFacade.GetDictionaryItem(this.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.From);
			string tmpViewLabel = DictionaryFacade.GetDictionaryItem(this.CultureCode, DictionaryType.Label, (int)LabelDictionary.Generic.View);
			 
			this._htmlStringBuilder.Append("<h6><span>").Append(tmpTitle).Append("</span></h6>");
			// Element ids are fixed strings prefixed sgnFilterCustomize_. The first input pair
			// sits under the From label; the View label row and the second input row get ids of
			// their own.
			this._htmlStringBuilder.Append(@"
                    <table id=""sgnFilterCustomize_Devices"">
			            <tr colspan=""2"">
				            <td><label for="""">").Append(tmpFromLabel).Append(@"</label></td>
                        </tr>
                        <tr>
				            <td>
                                <input id=""sgnFilterCustomize_inpAnalog"" name=""sgnFilterCustomize_inpAnalog"" type=""text"" value="""" style=""width:150px;"" />
                            </td>
                            <td>
							    <a href=""#"" id=""sgnFilterCustomize_butAnalog""><img src=""/media/img/Others/Apply.png"" alt=""" + tmpApplyToolTip + @""" /></a>
						    </td>
			            </tr>
                        <tr id=""sgnFilterCustomize_cntLabel"" colspan=""2"">
				            <td><label for="""">").Append(tmpViewLabel).Append(@"</label></td>
                        </tr>
                        <tr id=""sgnFilterCustomize_cntInput"">
				            <td>
                                <input id=""sgnFilterCustomize_inpDigital"" name=""sgnFilterCustomize_inpDigital"" type=""text"" value="""" style=""width:150px;"" />
                            </td>
                            <td>
							    <a href=""#"" id=""sgnFilterCustomize_butDigital""><img src=""/media/img/Others/Apply.png"" alt=""" + tmpApplyToolTip + @""" /></a>
						    </td>
			            </tr>
                    </table>");
			// The returned string is a copy, so clearing the builder on the next call leaves it
			// intact.
			return this._htmlStringBuilder.ToString();
        }
    }
}
