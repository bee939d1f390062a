/*
 * One test creates a class with the always period and Email then Popup actions, saves it, and
 * finds it again among all classes by ID. It checks that the class is not the default, that the
 * actions keep their order and that the period reads "DEFAULT". It then resolves a route type from
 * the Email action's number, and the class is deleted in finally.
 */
using System;
using System.Linq;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Business;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Alarms > View (Alarm_View): the page lists each non-default class with its responsivity
    /// periods and actions; a message action shows the routes of the route type with the action's number.
    /// </summary>
    public class AlarmViewTests
    {
        const int English = 44;

        [Fact]
        public void AClassIsListedWithItsPeriodAndActionsAndAMessageActionFindsItsRouteType()
        {
            AlarmClassesManager manager = new AlarmClassesManager();
            IAlarmClass alarmClass = manager.CreateNewAlarmClass(English);
            alarmClass.Name = "Viewed" + Guid.NewGuid().ToString("N").Substring(0, 8);
            alarmClass.ResponsivityPeriods.Add(manager.GetResponsivityPeriodOfTypeAlways());
            alarmClass.Actions.Add(manager.GetAction((int)EnumeratedActionType.Email, English));
            alarmClass.Actions.Add(manager.GetAction((int)EnumeratedActionType.Popup, English));
            manager.SaveAlarmClass(alarmClass);
            try
            {
                // Single filtered by ID allows other classes in the database but requires exactly
                // one match.
                IAlarmClass listed = manager.GetAllAlarmClasses(English).Single(c => c.ID == alarmClass.ID);
                Assert.False(listed.IsDefaultAlarmClass);
                // The comparison is between arrays, so the actions must come back in the order
                // they were added.
                Assert.Equal(new[] { EnumeratedActionType.Email, EnumeratedActionType.Popup }, listed.Actions.Select(a => a.EnumeratedValue).ToArray());
                Assert.Equal("DEFAULT", listed.ResponsivityPeriods.Single().Description);

                // The action type's integer is passed as a string key; the key built from Email
                // must resolve to the Email route type.
                IRouteType routeType = new RecipientsManager().GetRouteType(((int)EnumeratedActionType.Email).ToString(), English);
                Assert.Equal(EnumeratedRouteType.Email, routeType.EnumeratedValue);
            }
            finally
            {
                manager.DeleteAlarmClass(alarmClass.ID);
            }
        }
    }
}
