/*
 * Two xUnit tests drive AlarmClassesManager the way the alarm-triggers page does. Each test
 * inserts an event resource that makes one alarm code available and creates a throwaway class. It
 * then saves a trigger list and reads the class back, and its finally block deletes the class and
 * the resource. The first test links a device to the class through AlarmClassesConnection, so its
 * saves succeed and store Begin only, then Begin and End. The second test skips that link and
 * expects the save to throw with nothing stored.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Tests.Renvora;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Alarms > Alarms (Alarm_Alarms): the page gives a class the available alarms that trigger it at
    /// alarm begin, at alarm end or both; the class's devices are those the plant links to it.
    /// </summary>
    public class AlarmTriggersTests
    {
        /// <summary>
        /// English is the language argument of every manager call. NoLink is the alarm code used by
        /// the resource, the connection row and the triggered alarm, and Device is the device in
        /// both inserts, so these values must agree.
        /// </summary>
        const int English = 44, NoLink = 1637, Device = 9071;

        [Fact]
        public void TheTriggersOfAClassAreSetAtBeginThenAtBeginAndEnd()
        {
            AlarmClassesManager manager = new AlarmClassesManager();
            // The resource exists before any trigger is saved, so the code is available; its id is
            // kept only for the cleanup in finally.
            int resource = AvailableAlarm(NoLink);
            int id = NewClass(manager);
            try
            {
                // A device of the plant linked to the class.
                RenvoraDatabase.Scalar("INSERT INTO _AcquiredDB_x.dbo.AlarmClassesConnection (Ref_AlarmClassID, Ref_IdVIClass, Ref_AlarmCode, AlarmState) VALUES (@c, @d, @a, 1)",
                    new SqlParameter("@c", id), new SqlParameter("@d", Device), new SqlParameter("@a", NoLink));
                // Confirms that the inserted resource made the code available before the triggers
                // depend on it.
                Assert.Contains(manager.GetAllAvailableAlarms(English), a => a.ID == NoLink);

                SaveTriggers(manager, id, true, false);
                // Single() also proves the save replaced the list: after the second save there is
                // still exactly one alarm.
                ITriggeredAlarm stored = manager.GetAlarmClass(id, English).Alarms.Single();
                Assert.True(stored.Begin && !stored.End);

                SaveTriggers(manager, id, true, true);
                stored = manager.GetAlarmClass(id, English).Alarms.Single();
                Assert.True(stored.Begin && stored.End);
            }
            finally
            {
                // The finally block runs even when an assert fails, so neither the class nor the
                // resource outlives the test.
                manager.DeleteAlarmClass(id);
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE ID_VirtualResource = @id", new SqlParameter("@id", resource));
            }
        }

        [Fact]
        public void AClassWithNoDeviceRefusesTriggers()
        {
            AlarmClassesManager manager = new AlarmClassesManager();
            int resource = AvailableAlarm(NoLink);
            int id = NewClass(manager);
            try
            {
                // With no connection row the save throws BusinessLayerException; the reload below
                // shows the failed save stored no alarm.
                Assert.Throws<BusinessLayerException>(() => SaveTriggers(manager, id, true, false));
                Assert.Empty(manager.GetAlarmClass(id, English).Alarms);
            }
            finally
            {
                manager.DeleteAlarmClass(id);
                RenvoraDatabase.Scalar("DELETE FROM VirtualResources WHERE ID_VirtualResource = @id", new SqlParameter("@id", resource));
            }
        }

        // An event resource (type 4) of the plant that raises the alarm makes it available.
        static int AvailableAlarm(int code)
        {
            // The insert and the select run as one batch, and the scalar object is converted to
            // the new id.
            return Convert.ToInt32(RenvoraDatabase.Scalar(
                "INSERT INTO VirtualResources (Ref_IDVirtualInstr, Name, ResourceType, EventAlarmCode) VALUES (@d, 'No link', 4, @a); SELECT MAX(ID_VirtualResource) FROM VirtualResources",
                new SqlParameter("@d", Device), new SqlParameter("@a", code)));
        }

        static int NewClass(AlarmClassesManager manager)
        {
            IAlarmClass alarmClass = manager.CreateNewAlarmClass(English);
            // An 8-character GUID suffix gives each run its own name, such as "Triggers3f9a0c1b".
            alarmClass.Name = "Triggers" + Guid.NewGuid().ToString("N").Substring(0, 8);
            alarmClass.ResponsivityPeriods.Add(manager.GetResponsivityPeriodOfTypeAlways());
            manager.SaveAlarmClass(alarmClass);
            // The ID is read only after SaveAlarmClass has run.
            return alarmClass.ID;
        }

        // The page's save: the trigger list replaced by the ticked begin/end boxes.
        static void SaveTriggers(AlarmClassesManager manager, int id, bool begin, bool end)
        {
            IAlarmClass alarmClass = manager.GetAlarmClass(id, English);
            // Clearing before the single add means the saved list holds exactly one alarm; for
            // example (true, false) stores Begin only.
            alarmClass.Alarms.Clear();
            ITriggeredAlarm triggered = manager.CreateTriggeredAlarm(manager.GetAvailableAlarm(NoLink, English));
            triggered.Begin = begin;
            triggered.End = end;
            alarmClass.Alarms.Add(triggered);
            manager.SaveAlarmClass(alarmClass);
        }
    }
}
