/*
 * A user control that builds a filter panel from nine section objects, each of which renders its
 * own HTML. The constructor creates every section with an empty string argument, and host pages
 * can replace sections through the properties or switch off their Visible flag before rendering.
 * At PreRender each section receives the culture code from session key "UserCultureCode", and the
 * output of the visible sections is joined in a fixed order into litFilter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
   public class NetworkFilter : System.Web.UI.UserControl
   {
      #region Members
      private NetworkFilterAutoRefreshSection _autorefreshSection;
      private NetworkFilterDevicesSection _devicesSection;
      private NetworkFilterResourcesSection _resourcesSection;
      private NetworkFilterMaintenanceSection _maintenanceSection;
      private NetworkFilterAlarmsSection _alarmsSection;
      private NetworkFilterVisualHelpersSection _visualHelpersSection;
      private NetworkFilterCommandsSection _commandsSection;
      private NetworkFilterSelectedSection _selectedSection;
      private NetworkFilterCustomizeDevicesSection _customizeDevicesSection;
      protected System.Web.UI.WebControls.Literal litFilter;
      #endregion

      #region Properties


      public NetworkFilterAutoRefreshSection AutorefreshSection
      {
         get { return _autorefreshSection; }
         set { _autorefreshSection = value; }
      }

      public NetworkFilterSelectedSection SelectedSection
      {
         get { return _selectedSection; }
         set { _selectedSection = value; }
      }

      public NetworkFilterCommandsSection CommandsSection
      {
         get { return _commandsSection; }
         set { _commandsSection = value; }
      }

      public NetworkFilterMaintenanceSection MaintenanceSection
      {
         get { return _maintenanceSection; }
         set { _maintenanceSection = value; }
      }

      public NetworkFilterResourcesSection ResourcesSection
      {
         get { return _resourcesSection; }
         set { _resourcesSection = value; }
      }

      public NetworkFilterDevicesSection DevicesSection
      {
         get { return _devicesSection; }
         set { _devicesSection = value; }
      }

      public NetworkFilterAlarmsSection AlarmsSection
      {
         get { return _alarmsSection; }
         set { _alarmsSection = value; }
      }

      public NetworkFilterVisualHelpersSection VisualHelpersSection
      {
         get { return _visualHelpersSection; }
         set { _visualHelpersSection = value; }
      }
      
      public NetworkFilterCustomizeDevicesSection CustomizeDevicesSection
      {
         get { return _customizeDevicesSection; }
         set { _customizeDevicesSection = value; }
      }

      #endregion

      #region Constructors
      /// <summary>
      /// Gives every property a default section, so a host page only sets what it needs and
      /// OnPreRender can assign CultureCode to all nine.
      /// </summary>
      public NetworkFilter()
      {
         _autorefreshSection = new NetworkFilterAutoRefreshSection("");
         _devicesSection = new NetworkFilterDevicesSection("");
         _resourcesSection = new NetworkFilterResourcesSection("");
         _maintenanceSection = new NetworkFilterMaintenanceSection("");
         _alarmsSection = new NetworkFilterAlarmsSection("");
         _visualHelpersSection = new NetworkFilterVisualHelpersSection("");
         _commandsSection = new NetworkFilterCommandsSection("");
         _selectedSection = new NetworkFilterSelectedSection("");         
         _customizeDevicesSection = new NetworkFilterCustomizeDevicesSection("");
      }
      #endregion

      protected void Page_Load(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Runs after the host page's load and event handling, so visibility and section changes made
      /// there are already in place. CultureCode is reassigned on every request and overwrites any
      /// value set earlier.
      /// </summary>
      protected override void OnPreRender(EventArgs e)
      {
         base.OnPreRender(e);

         string currentCulture = (string)Session["UserCultureCode"];
         _autorefreshSection.CultureCode = currentCulture;
         _devicesSection.CultureCode = currentCulture;
         _resourcesSection.CultureCode = currentCulture;
         _maintenanceSection.CultureCode = currentCulture;
         _alarmsSection.CultureCode = currentCulture;
         _visualHelpersSection.CultureCode = currentCulture;
         _commandsSection.CultureCode = currentCulture;
         _selectedSection.CultureCode = currentCulture;         
         _customizeDevicesSection.CultureCode = currentCulture;

         this.litFilter.Text = Render();
      }

      /// <summary>
      /// The output order is fixed here and differs from the field order: customize-devices follows
      /// devices, and visual helpers come last. Hidden sections add nothing, and if every section
      /// is hidden the result is an empty string.
      /// </summary>
      private string Render()
      {
         System.Text.StringBuilder result = new System.Text.StringBuilder();

         if (AutorefreshSection.Visible)
            result.Append(AutorefreshSection.Render());
         if (DevicesSection.Visible)
            result.Append(DevicesSection.Render());
         if (CustomizeDevicesSection.Visible)
            result.Append(CustomizeDevicesSection.Render());
         if (ResourcesSection.Visible)
            result.Append(ResourcesSection.Render());
         if (MaintenanceSection.Visible)
            result.Append(MaintenanceSection.Render());
         if (AlarmsSection.Visible)
            result.Append(AlarmsSection.Render());
         if (CommandsSection.Visible)
            result.Append(CommandsSection.Render());
         if (SelectedSection.Visible)
            result.Append(SelectedSection.Render());
         if (VisualHelpersSection.Visible)
            result.Append(VisualHelpersSection.Render());

         return result.ToString();
      }
   }
}
