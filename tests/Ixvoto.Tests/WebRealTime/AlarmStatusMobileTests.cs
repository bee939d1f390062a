/*
 * Builds a throwaway device with two alarm resources and a few flash alarm rows in the acquired
 * database. It then asks the service for alarm status twice, once for the last hour and once with
 * no limit, and checks which resources come back and in what state. The device's random name lets
 * its id be read back. The finally block removes the alarm rows first, then the resources, then
 * the device.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Ixvoto.Enums;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Core;
using Ixvoto.Tests.Renvora;
using Xunit;
using Rt = Ixvoto.Constants.DataTableConstants.RealTimeAlarmData;

namespace Ixvoto.Tests.WebRealTime
{
    /// <summary>
    /// Mobile > alarm status: the service's answer lists the alarm resources still open and those
    /// that changed within the chosen minutes, each device in the state of its worst alarm.
    /// </summary>
    public class AlarmStatusMobileTests
    {
        [Fact]
        public void OpenAlarmsAndTheAlarmsOfTheSpanAreListed()
        {
            // The random eight-character suffix keeps the name unique, so the MAX lookup below
            // finds this row and no other.
            string device = "RT alarms " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The device is dated a day back, earlier than every alarm time used below; the oldest
            // is three hours back.
            RenvoraDatabase.Scalar("INSERT INTO VirtualInstruments (Name, ValidateStartDate) VALUES (@n, @d)",
                new SqlParameter("@n", device), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            int instrument = Convert.ToInt32(RenvoraDatabase.Scalar("SELECT MAX(ID_VirtualInstrument) FROM VirtualInstruments WHERE Name = @n", new SqlParameter("@n", device)));
            // Every alarm time below is an offset from this one instant.
            DateTime now = DateTime.Now;
            try
            {
                // The alarm codes are what tie each resource to its FlashAlarms rows, through
                // AlarmCode.
                int high = AddAlarmResource(instrument, "High temperature", 9101);
                int door = AddAlarmResource(instrument, "Door open", 9102);
                AddFlashAlarm(instrument, 9101, now.AddMinutes(-30), 1);     // open, not confirmed
                // The door alarm opens three hours back and is closed an hour later. Both of its
                // rows fall outside a 60-minute span.
                AddFlashAlarm(instrument, 9102, now.AddHours(-3), 1);
                AddFlashAlarm(instrument, 9102, now.AddHours(-2), 0);        // ended two hours ago

                // TimeSpan counts minutes back from now. The high temperature alarm is both open
                // and inside the last hour. The door alarm ended two hours ago, so it is left out.
                DataTable lastHour = new RenvoraPlantValues(null).ServiceAlarmStatus4Service(new AlarmStatusFilterDTO4Service { TimeSpan = 60 }).AlarmStatusData;
                // The filter is by device because other devices in the shared database may also be
                // in alarm.
                DataRow[] rows = lastHour.Select(Rt.DEVICE_ID + " = " + instrument);
                Assert.Single(rows);
                Assert.Equal(high, rows[0][Rt.RESOURCE_ID]);
                Assert.Equal((int)AlarmsStatus.Active, rows[0][Rt.RESOURCE_ALARM_STATUS]);
                // An alarm that is still open has no end, and the end comes back as
                // DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, rows[0][Rt.ALARM_END_TIMESTAMP]);

                // With -1 there is no time limit, so the door alarm that has ended is listed as
                // well.
                DataTable all = new RenvoraPlantValues(null).ServiceAlarmStatus4Service(new AlarmStatusFilterDTO4Service { TimeSpan = -1 }).AlarmStatusData;
                DataRow ended = all.Select(Rt.RESOURCE_ID + " = " + door)[0];
                Assert.Equal((int)AlarmsStatus.Ended, ended[Rt.RESOURCE_ALARM_STATUS]);
                // The device carries the state of its worst alarm. The high temperature alarm is
                // still active, so the device is Active even though the door resource is Ended.
                Assert.Equal((int)AlarmsStatus.Active, ended[Rt.DEVICE_ALARM_STATUS]);
            }
            finally
            {
                // FlashAlarms lives in _AcquiredDB_x, reached by a three-part name. Child rows go
                // before the device they reference.
                RenvoraDatabase.Scalar("DELETE FROM _AcquiredDB_x.dbo.FlashAlarms WHERE Ref_VirtInstrumentID = @i", new SqlParameter("@i", instrument));
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE Ref_IDVirtualInstr = @i", new SqlParameter("@i", instrument));
                RenvoraDatabase.Scalar("DELETE FROM VirtualInstruments WHERE ID_VirtualInstrument = @i", new SqlParameter("@i", instrument));
            }
        }

        /// <summary>
        /// Inserts an alarm resource carrying the given EventAlarmCode and reads its id back by
        /// instrument and code. The read-back relies on that code being unique within the
        /// instrument.
        /// </summary>
        internal static int AddAlarmResource(int instrument, string name, int alarmCode)
        {
            RenvoraDatabase.Scalar("INSERT INTO VirtualResources (Ref_IDVirtualInstr, Name, ResourceType, EventAlarmCode, ValidateStartDate) VALUES (@i, @n, 4, @c, @d)",
                new SqlParameter("@i", instrument), new SqlParameter("@n", name), new SqlParameter("@c", alarmCode), new SqlParameter("@d", DateTime.Now.AddDays(-1)));
            return Convert.ToInt32(RenvoraDatabase.Scalar("SELECT ID_VirtualResource FROM VirtualResources WHERE Ref_IDVirtualInstr = @i AND EventAlarmCode = @c",
                new SqlParameter("@i", instrument), new SqlParameter("@c", alarmCode)));
        }

        /// <summary>
        /// Writes one alarm state change: state 1 opens an alarm and 0 ends it, as the test uses
        /// them.
        /// </summary>
        internal static void AddFlashAlarm(int instrument, int alarmCode, DateTime time, int state)
        {
            RenvoraDatabase.Scalar("INSERT INTO _AcquiredDB_x.dbo.FlashAlarms (Ref_VirtInstrumentID, AlarmCode, TimeStamp, AlarmState) VALUES (@i, @c, @t, @s)",
                new SqlParameter("@i", instrument), new SqlParameter("@c", alarmCode), new SqlParameter("@t", time), new SqlParameter("@s", state));
        }
    }
}
