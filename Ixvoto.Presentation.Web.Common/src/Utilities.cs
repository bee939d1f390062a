using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using AlarmsStatus = Ixvoto.Enums.AlarmsStatus;
using ResourceType = Ixvoto.Enums.ResourceType;
using StateResourceStatus = Ixvoto.Enums.StateResourceStatus;
using Rt = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Page helpers shared by the web pages.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Shows the message in a browser alert when the page loads; key names the script, so one
        /// alert per key is sent.
        /// </summary>
        public static void CreateMessageAlert(Page page, string message, string key)
        {
            string text = (message ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", " ").Replace("\n", " ");
            page.ClientScript.RegisterStartupScript(typeof(Page), key, "alert('" + text + "');", true);
        }

        /// <summary>
        /// The real-time values as the pages' table: a row per resource with its device, in the
        /// order of the devices. An alarm resource that is on is an active alarm, and a device
        /// with one is in alarm. The devices' compressor, defrost, fan and door states are not
        /// among the values, so they stay None.
        /// </summary>
        public static DataTable BuildWebRealTimeAlarmDataTable(Collection<VirtualResource> resources)
        {
            DataTable table = new DataTable(Rt.TableName);
            table.Columns.Add(Rt.DEVICE_ID, typeof(int));
            table.Columns.Add(Rt.DEVICE_NAME, typeof(string));
            table.Columns.Add(Rt.DEVICE_NO_LINK, typeof(bool));
            table.Columns.Add(Rt.DEVICE_ALARM_STATUS, typeof(int));
            table.Columns.Add(Rt.DEVICE_COMPRESSOR_STATUS, typeof(int));
            table.Columns.Add(Rt.DEVICE_DEFROST_STATUS, typeof(int));
            table.Columns.Add(Rt.DEVICE_FAN_STATUS, typeof(int));
            table.Columns.Add(Rt.DEVICE_DOOR_OPEN_STATUS, typeof(int));
            table.Columns.Add(Rt.RESOURCE_ID, typeof(int));
            table.Columns.Add(Rt.RESOURCE_CODE, typeof(int));
            table.Columns.Add(Rt.RESOURCE_NAME, typeof(string));
            table.Columns.Add(Rt.RESOURCE_TYPE, typeof(int));
            table.Columns.Add(Rt.RESOURCE_VALUE, typeof(double));
            table.Columns.Add(Rt.RESOURCE_MU, typeof(int));
            table.Columns.Add(Rt.RESOURCE_STAND_BYFLAG, typeof(int));
            table.Columns.Add(Rt.RESOURCE_ALARM_STATUS, typeof(int));

            foreach (VirtualResource resource in resources)
            {
                bool inAlarm = resource.ResourceType == (int)ResourceType.Alarm && !resource.InstNoLink && resource.ResourceValue != 0;
                DataRow row = table.NewRow();
                row[Rt.DEVICE_ID] = resource.InstrumentId;
                row[Rt.DEVICE_NAME] = resource.InstrumentName ?? string.Empty;
                row[Rt.DEVICE_NO_LINK] = resource.InstNoLink;
                row[Rt.DEVICE_ALARM_STATUS] = (int)AlarmsStatus.Ended;
                row[Rt.DEVICE_COMPRESSOR_STATUS] = (int)StateResourceStatus.None;
                row[Rt.DEVICE_DEFROST_STATUS] = (int)StateResourceStatus.None;
                row[Rt.DEVICE_FAN_STATUS] = (int)StateResourceStatus.None;
                row[Rt.DEVICE_DOOR_OPEN_STATUS] = (int)StateResourceStatus.None;
                row[Rt.RESOURCE_ID] = resource.ResourceId;
                row[Rt.RESOURCE_CODE] = resource.ResourceCode;
                row[Rt.RESOURCE_NAME] = resource.ResourceName ?? string.Empty;
                row[Rt.RESOURCE_TYPE] = resource.ResourceType;
                row[Rt.RESOURCE_VALUE] = resource.ResourceValue;
                row[Rt.RESOURCE_MU] = resource.ResourceMeasureUnit;
                row[Rt.RESOURCE_STAND_BYFLAG] = resource.ResourceStandByFlag ? 1 : 0;
                row[Rt.RESOURCE_ALARM_STATUS] = (int)(inAlarm ? AlarmsStatus.Active : AlarmsStatus.Ended);
                table.Rows.Add(row);
            }

            // A device is in alarm when one of its resources is.
            foreach (DataRow alarm in table.Select(Rt.RESOURCE_ALARM_STATUS + "=" + (int)AlarmsStatus.Active))
            {
                foreach (DataRow row in table.Select(Rt.DEVICE_ID + "=" + alarm[Rt.DEVICE_ID]))
                {
                    row[Rt.DEVICE_ALARM_STATUS] = (int)AlarmsStatus.Active;
                }
            }

            table.DefaultView.Sort = Rt.DEVICE_ID + " ASC";
            return table.DefaultView.ToTable();
        }

        /// <summary>
        /// Url of the data sheet of a device model in the user's language: the file named in the
        /// [general] section of DataSheet/DataSheet.ini under the key family_model_language, or an
        /// empty string when the model has none.
        /// </summary>
        public static string GetDataSheetPath(string microFamily, string poliCode, string languageId)
        {
            string sep = UserInterfaceConstants.DATASHEET_SEPARATOR;
            string key = microFamily + sep + poliCode + sep + languageId;
            string ini = Path.Combine(Path.Combine(HttpRuntime.AppDomainAppPath, UserInterfaceConstants.DATASHEET_PATH.TrimEnd('\\')), UserInterfaceConstants.DATASHEET_INI);
            bool inSection = false;
            foreach (string line in File.Exists(ini) ? File.ReadAllLines(ini) : new string[0])
            {
                string text = line.Trim();
                if (text.StartsWith("["))
                    inSection = text.Equals("[" + UserInterfaceConstants.DATASHEET_SECTION_NAME + "]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && text.Contains("=") && text.Substring(0, text.IndexOf('=')).Trim() == key)
                    return UserInterfaceConstants.DATASHEET_ABS_PATH + text.Substring(text.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }
    }
}
