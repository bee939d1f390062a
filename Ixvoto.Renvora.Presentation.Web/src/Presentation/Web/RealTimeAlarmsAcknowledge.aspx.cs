/*
 * Fills an alarm-acknowledge page when it loads. It writes a localized toolbar into a literal and
 * loads the site's networks for the session culture into the networks grid. It then sets which
 * grid columns show at each level, so alarm status is visible and command columns are hidden, and
 * configures the filter sections. Page_Load is wired to the Load event in OnInit, and the SetTitle
 * override adds two translated title levels.
 */
using System;

using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;

namespace Ixvoto.Presentation.Web{
	
	public class RealTimeAlarmsAcknowledge : WebPage {
		protected UC.NetworksGrid NetworksGrid1;
		protected UC.NetworkFilter NetworkFilter1;
		protected System.Web.UI.WebControls.Literal litToolbar;
		protected UC.PageTitle PageTitle1;

		protected void Page_Load(object sender, System.EventArgs e) {
			litToolbar.Text = TempToolbar();

            // The as cast gives null, not an exception, when the session has no culture entry or
            // holds a non-string value.
            NetworksGridSiteDTO SiteDTO = NetworksGridManager.Instance.GetSiteDTO(false, Session["UserCultureCode"] as String, true);

            NetworksGrid1.Networks = SiteDTO.Networks;

			NetworksGrid1.ShowLevel = UC.VisibleLevel.TwoThree;
			// Column keys are the ColumnType member names; the select command column is hidden at
			// all three levels.
			NetworksGrid1.Level1.ColumnsDictionary[ UC.ColumnType.CommandSelect.ToString() ].Visible = false;
			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.CommandSelect.ToString() ].Visible = false;
			NetworksGrid1.Level3.ColumnsDictionary[ UC.ColumnType.CommandSelect.ToString() ].Visible = false;

			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.Level2PhysicalName.ToString() ].Visible = true;
			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.Level2Address.ToString() ].Visible = false;
			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.Level2Profile.ToString() ].Visible = false;
			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.Level2ResourcesCount.ToString() ].Visible = false;
			NetworksGrid1.Level3.ColumnsDictionary[ UC.ColumnType.Level3Code.ToString() ].Visible = false;
			// Alarm status columns are shown at every level, which goes with ShowAlarmStatus being
			// set below.
			NetworksGrid1.Level1.ColumnsDictionary[ UC.ColumnType.Level1AlarmStatus.ToString() ].Visible = true;
			NetworksGrid1.Level2.ColumnsDictionary[ UC.ColumnType.Level2AlarmStatus.ToString() ].Visible = true;
			NetworksGrid1.Level3.ColumnsDictionary[ UC.ColumnType.Level3AlarmStatus.ToString() ].Visible = true;
			NetworksGrid1.Level3.ColumnsDictionary[ UC.ColumnType.Icon.ToString() ].Visible = false;
			NetworksGrid1.Level3.ColumnsDictionary[ UC.ColumnType.CommandColor.ToString() ].Visible = false;

			NetworksGrid1.Level2Compressed=false;
			NetworksGrid1.ShowAlarmStatus = true;

			SetFilter();
		}

		/// <summary>
		/// Shows the devices, alarms and visual helper sections with both legends, hides resources
		/// and maintenance, and leaves the sleeping alarms box unchecked.
		/// </summary>
		protected void SetFilter() {
			NetworkFilter1.DevicesSection.Visible = true;
			NetworkFilter1.DevicesSection.ColumnDescriptionPosition1Based = 4;
			NetworkFilter1.ResourcesSection.Visible = false;
			NetworkFilter1.MaintenanceSection.Visible = false;
			NetworkFilter1.AlarmsSection.Visible = true;
            NetworkFilter1.AlarmsSection.SleepingChecked= false;
            NetworkFilter1.VisualHelpersSection.Visible = true;
			NetworkFilter1.VisualHelpersSection.ShowAlarmsStatusLegend = true;
			NetworkFilter1.VisualHelpersSection.ShowElementStatusLegend = true;
		}

		private string TempToolbar() {
			// Unlike the as cast in Page_Load, this direct cast throws if the session value is not
			// a string; a missing entry passes null on to the dictionary lookups.
			string cultureCode = ( string ) Session[ "UserCultureCode" ];

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// The three link texts come from dictionary table 1 in the user's culture; the anchors
			// carry no handlers here, only class names and ids.
			sb.Append( @"
			<table>
				<tr>
					<td class=""goprev"">					
					</td>
					<td class=""dosome"">
							<a href=""#"" class=""watGridExpandAll"" name="""" id=""A2"">" + Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem( cultureCode , 1, 1184 ) + @"</a>
							<a href=""#"" class=""watGridCollapseAll"" name="""" id=""A3"">" + Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem( cultureCode , 1, 1185 ) + @"</a>
							<a href=""#"" class=""watGridClearFilter"" name="""" id=""A4"">" + Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem( cultureCode , 1, 1111 ) + @"</a>
					</td>
					<td class=""crstep"">					  
					</td>
					<td class=""gonext"">				
					</td>
				</tr>
			</table>" );

			return sb.ToString();
		}

		#region Web Form Designer generated code

		override protected void OnInit( EventArgs e ) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			base.OnInit( e );
			// Without this subscription Page_Load never runs, and the grid, filter and toolbar
			// stay unset.
			this.Load += new EventHandler( this.Page_Load );
		}
		#endregion

		protected override void SetLabels() {
		}

		protected override void SetImages() {
		}

		protected override void SetTitle() {
			PageTitle1.AddLevel( base.Translate( 0, 859 ) );
			PageTitle1.AddLevel( base.Translate( 8 ) );
		}
	}
}
