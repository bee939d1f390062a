using System;
using System.Linq;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Renvora.Business;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Alarms > Categories (Alarm_Categories): the page adds, changes and deletes alarm classes with
    /// their responsivity periods (always, or chosen timeframes) through the alarm classes manager.
    /// </summary>
    public class AlarmCategoriesTests
    {
        const int English = 44;

        [Fact]
        public void AlarmClassesAreAddedChangedAndDeletedAndAddedAgain()
        {
            AlarmClassesManager manager = new AlarmClassesManager();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            IResponsivityPeriod night = manager.CreateNewResponsivityPeriod();
            night.Description = "Night" + tag;
            night.DaysOfWeek = ResponsivityPeriodDaysOfWeek.AllDays;
            manager.SaveResponsivityPeriod(night);

            int first = Save(manager, manager.CreateNewAlarmClass(English), "Cold rooms" + tag, manager.GetResponsivityPeriodOfTypeAlways());
            int second = Save(manager, manager.CreateNewAlarmClass(English), "Freezers" + tag, manager.GetResponsivityPeriodOfTypeAlways());
            Assert.Equal(2, manager.GetAllAlarmClasses(English).Count(c => !c.IsDefaultAlarmClass && c.Name.EndsWith(tag)));

            // Change: a new name and the "on timeframes" choice with one timeframe ticked.
            Save(manager, manager.GetAlarmClass(first, English), "Chillers" + tag, manager.GetResponsivityPeriod(night.ID));
            IAlarmClass changed = manager.GetAlarmClass(first, English);
            Assert.Equal("Chillers" + tag, changed.Name);
            Assert.Equal(AlarmClassResponsivityPeriodType.OnTimeframesPeriod, changed.ResponsivityPeriods.Single().Type);

            manager.DeleteAlarmClass(first);
            manager.DeleteAlarmClass(second);
            Assert.DoesNotContain(manager.GetAllAlarmClasses(English), c => c.Name != null && c.Name.EndsWith(tag));

            // A class added after a delete takes the freed number again; the timeframe is free to go.
            int again = Save(manager, manager.CreateNewAlarmClass(English), "Freezers" + tag, manager.GetResponsivityPeriodOfTypeAlways());
            manager.DeleteAlarmClass(again);
            manager.DeleteResponsivityPeriod(night.ID);
        }

        [Fact]
        public void AClassWithoutANameIsRefusedWithTheRequiredValueMessage()
        {
            AlarmClassesManager manager = new AlarmClassesManager();
            IAlarmClass alarmClass = manager.CreateNewAlarmClass(English);
            alarmClass.Name = string.Empty;   // what the page stores for a blank name
            alarmClass.ResponsivityPeriods.Add(manager.GetResponsivityPeriodOfTypeAlways());

            BusinessLayerException refused = Assert.Throws<BusinessLayerException>(() => manager.SaveAlarmClass(alarmClass));
            Assert.Equal(1146, refused.DictionaryLabelId);
        }

        // The page's save: name, always enabled, the responsivity periods replaced by the chosen one.
        static int Save(AlarmClassesManager manager, IAlarmClass alarmClass, string name, IResponsivityPeriod period)
        {
            alarmClass.Name = name;
            alarmClass.Enabled = true;
            alarmClass.ResponsivityPeriods.Clear();
            alarmClass.ResponsivityPeriods.Add(period);
            manager.SaveAlarmClass(alarmClass);
            return alarmClass.ID;
        }
    }
}
