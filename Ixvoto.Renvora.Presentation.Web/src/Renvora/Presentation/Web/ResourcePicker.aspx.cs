/*
 * Builds a network picker page: a NetworksGrid whose visible depth and columns depend on the
 * "type" request parameter, plus a fixed pair of buttons. The grid is filled from the site data
 * only on the first load, not on postbacks. The button markup is written into the literal on every
 * load. The two buttons are plain HTML inputs with no server-side handler in this class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ixvoto.Common;
using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Renvora.Presentation.Web
{
    public class ResourcePicker : WebPage
    {
        protected HtmlForm resourcePickerForm;
        protected NetworksGrid NetworksGrid1;
        protected Literal litButtons;

        #region Private methods
        private void actionProcess(){}
        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack) LoadNetworksGrid();
            // The § character stands in for double quotes, so the markup can sit in a verbatim
            // string without escaping. The next line swaps every § for a double quote.
            string opt = @"<div id=§sgndevButtons§>
                    <input type=§button§ id=§butSelectDevices§ value=§Select§/>
			<input type=§button§ id=§butCancelDevices§ value=§Cancel§/>
		</div>";
            opt = opt.Replace('§', '"');
            litButtons.Text = opt;
        }
        #endregion

        #region Private methods
        private void LoadNetworksGrid()
        {
            // The culture code is taken straight from the session key "UserCultureCode".
            NetworksGridSiteDTO siteDTO = NetworksGridManager.Instance.GetSiteDTO(false,
                (string)(Context.Session["UserCultureCode"]), false);

            NetworksGrid1.Networks = siteDTO.Networks;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Interface.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1License.ToString()].Visible = true;
            NetworksGrid1.Level1.ColumnsDictionary[ColumnType.Level1Port.ToString()].Visible = true;

            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2Address.ToString()].Visible = true;
            NetworksGrid1.Level2.ColumnsDictionary[ColumnType.Level2CalculatedName.ToString()].Visible = true;

            // The type checks are separate ifs, but their values do not overlap, so at most one
            // applies. For example, type=analog_bar sets ShowLevel to All and turns on three
            // level-3 columns. A missing or unknown type leaves ShowLevel as the grid sets it and
            // shows only the base level-1 and level-2 columns.
            if (Request.Params["type"] == "button")
            {
                NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;
                NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelect.ToString()].Visible = true;
            }
            if (Request.Params["type"] == "text_link" || Request.Params["type"] == "parameter_table")
            {
                NetworksGrid1.ShowLevel = VisibleLevel.OneTwo;
                NetworksGrid1.Level2.ColumnsDictionary[ColumnType.CommandSelectExclusive.ToString()].Visible = true;
            }
            if (Request.Params["type"] == "text_value" || Request.Params["type"] == "analog_bar" || Request.Params["type"] == "pict_dynamic")
            {
                NetworksGrid1.ShowLevel = VisibleLevel.All;
                NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Icon.ToString()].Visible = true;
                NetworksGrid1.Level3.ColumnsDictionary[ColumnType.CommandSelectExclusive.ToString()].Visible = true;
                NetworksGrid1.Level3.ColumnsDictionary[ColumnType.Level3CalculatedName.ToString()].Visible = true;
            }
        }
        #endregion

        #region Abstract methods
        /// <summary>
        /// These overrides are left empty, so this page sets no labels, images or title.
        /// </summary>
        protected override void SetImages()
        {
        }
        protected override void SetLabels()
        {
        }
        protected override void SetTitle()
        {
        }
        #endregion
    }
}
