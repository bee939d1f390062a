/*
 * Feeds VirtualResource values straight to Utilities.BuildWebRealTimeAlarmDataTable, with no
 * service or database involved. It checks the row order, the alarm status each device is given,
 * and the no-link case. The Resource helper fills only the fields these checks read.
 */
using System.Collections.ObjectModel;
using System.Data;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Common;
using Xunit;
using Rt = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData;

namespace Ixvoto.Tests.WebRealTime
{
    /// <summary>
    /// Data > Real-time table and the mobile real-time pages: the values the service answers become
    /// the table the pages filter by device and resource type.
    /// </summary>
    public class RealTimeTableTests
    {
        [Fact]
        public void TheValuesBecomeOneRowPerResourceAndAnAlarmOnPutsItsDeviceInAlarm()
        {
            // Four values for two devices, with a value of device 7 listed first.
            Collection<VirtualResource> values = new Collection<VirtualResource>
            {
                Resource(7, "Cold room", 71, "Temperature", ResourceType.AnalogInput, 4.5),
                Resource(3, "Freezer", 31, "Temperature", ResourceType.AnalogInput, -18),
                Resource(3, "Freezer", 32, "High temperature", ResourceType.Alarm, 1),
                Resource(7, "Cold room", 72, "High temperature", ResourceType.Alarm, 0),
            };

            DataTable table = Utilities.BuildWebRealTimeAlarmDataTable(values);

            Assert.Equal(4, table.Rows.Count);
            // The input order is not kept: device 3 heads the table although the first value
            // belongs to device 7.
            Assert.Equal(3, (int)table.Rows[0][Rt.DEVICE_ID]);
            Assert.Equal("Freezer", table.Rows[0][Rt.DEVICE_NAME]);
            foreach (DataRow row in table.Rows)
            {
                // The freezer's alarm at 1 puts device 3 in Active on every one of its rows. The
                // cold room's alarm at 0 leaves device 7 Ended.
                AlarmsStatus expected = (int)row[Rt.DEVICE_ID] == 3 ? AlarmsStatus.Active : AlarmsStatus.Ended;
                Assert.Equal((int)expected, (int)row[Rt.DEVICE_ALARM_STATUS]);
            }
            // Only the alarm resource whose value is 1 counts as active.
            Assert.Equal(1, table.Select(Rt.RESOURCE_ALARM_STATUS + "=" + (int)AlarmsStatus.Active).Length);
        }

        [Fact]
        public void ADeviceWithoutLinkIsNotInAlarm()
        {
            VirtualResource alarm = Resource(5, "Display case", 51, "High temperature", ResourceType.Alarm, 1);
            // The alarm is on (value 1), and only the link flag is changed.
            alarm.InstNoLink = true;

            DataTable table = Utilities.BuildWebRealTimeAlarmDataTable(new Collection<VirtualResource> { alarm });

            Assert.True((bool)table.Rows[0][Rt.DEVICE_NO_LINK]);
            // With no link the device shows Ended, even though its alarm value is 1.
            Assert.Equal((int)AlarmsStatus.Ended, (int)table.Rows[0][Rt.DEVICE_ALARM_STATUS]);
        }

        private static VirtualResource Resource(int device, string deviceName, int id, string name, ResourceType type, double value)
        {
            return new VirtualResource { InstrumentId = device, InstrumentName = deviceName, ResourceId = id, ResourceName = name, ResourceType = (int)type, ResourceValue = value };
        }
    }
}
