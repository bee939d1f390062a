/*
 * Tests adding, changing and deleting recipient availabilities through RecipientsManager against
 * the database, with no class fixture. Every test makes its descriptions unique with a GUID suffix
 * and removes what it saved in a finally block. One test sets interval numbers straight in the
 * TimeIntervals table to check that numbering near 9999 still saves. Another links an availability
 * to a route and checks that both it and the always availability refuse deletion.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Renvora.Persistence;
using Xunit;

namespace Ixvoto.Tests.WebRecipients
{
    /// <summary>
    /// Settings > Recipients > Availability (Recipients_Availability): availabilities are added, changed and
    /// deleted through RecipientsManager, with the hours, week days and calendar intervals the page posts.
    /// </summary>
    public class RecipientsAvailabilityTests
    {
        /// <summary>
        /// Language id passed when creating receivers and routes and when looking up the route
        /// type.
        /// </summary>
        const int English = 44;

        /// <summary>
        /// Type is set before each Instance read, as the web application does.
        /// </summary>
        static IRecipientsManager Manager()
        {
            RecipientsManager.Type = ManagerType.WEB;
            return RecipientsManager.Instance;
        }

        /// <summary>
        /// Builds an availability for 8:00 to 17:30 on the week days 2 | 4 with a single interval,
        /// saves it and returns it; the tests then use its ID with GetAvailability.
        /// </summary>
        static IAvailability Save(IRecipientsManager mgr, string description, DateTime from, DateTime to)
        {
            IAvailability availability = mgr.CreateNewAvailability();
            availability.Description = description;
            // Only the hour and minute are read back; the date part is fixed.
            availability.StartTime = new DateTime(2001, 1, 1, 8, 0, 0);
            availability.StopTime = new DateTime(2001, 1, 1, 17, 30, 0);
            // Two flag bits combined, 2 | 4 = 6, which the first test reads back as the integer 6.
            availability.DaysOfWeek = (AvailabilityDaysOfWeek)(2 | 4);
            IAvailabilityInterval interval = mgr.CreateNewAvailabilityInterval();
            interval.StartDate = from;
            interval.StopDate = to;
            availability.Intervals.Add(interval);
            mgr.SaveAvailability(availability);
            return availability;
        }

        [Fact]
        public void TwoAvailabilitiesAreAddedOneChangedAndOneDeleted()
        {
            IRecipientsManager mgr = Manager();
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            IAvailability day = Save(mgr, "Day" + suffix, new DateTime(2000, 1, 1), new DateTime(2000, 1, 3));
            IAvailability summer = Save(mgr, "Summer" + suffix, new DateTime(2000, 6, 1), new DateTime(2000, 8, 31));
            try
            {
                IAvailability listed = mgr.GetAllAvailabilities().Single(a => a.Description == "Day" + suffix);
                // An availability saved with hours and days comes back as OnRules.
                Assert.Equal(RouteAvailabilityType.OnRules, listed.Type);
                Assert.Equal(8, listed.StartTime.Hour);
                Assert.Equal(30, listed.StopTime.Minute);
                Assert.Equal(2 | 4, (int)listed.DaysOfWeek);
                // Its single interval means it does not cover the whole year.
                Assert.False(listed.FitsAllTheYear);
                Assert.Equal(new DateTime(2000, 1, 3), listed.Intervals.Single().StopDate);

                IAvailability changed = mgr.GetAvailability(summer.ID);
                changed.Description = "Winter" + suffix;
                // Clearing then adding one interval makes the save replace the stored intervals,
                // so exactly one remains.
                changed.Intervals.Clear();
                IAvailabilityInterval winter = mgr.CreateNewAvailabilityInterval();
                winter.StartDate = new DateTime(2000, 12, 1);
                winter.StopDate = new DateTime(2000, 12, 31);
                changed.Intervals.Add(winter);
                mgr.SaveAvailability(changed);
                IAvailability reread = mgr.GetAvailability(summer.ID);
                Assert.Equal("Winter" + suffix, reread.Description);
                Assert.Equal(new DateTime(2000, 12, 1), reread.Intervals.Single().StartDate);

                mgr.DeleteAvailability(summer.ID);
                // GetAvailability returns null for a deleted id, which the finally block relies
                // on.
                Assert.Null(mgr.GetAvailability(summer.ID));
            }
            finally
            {
                // Summer may already be deleted by the test, so it is checked first.
                if (mgr.GetAvailability(summer.ID) != null) mgr.DeleteAvailability(summer.ID);
                mgr.DeleteAvailability(day.ID);
            }
        }

        // Every save deletes a set's intervals and numbers them again after the highest one, so the
        // numbers climb with use up to 9999, next to the system intervals 10000 and 10001.
        [Fact]
        public void AnAvailabilityIsSavedWhenTheIntervalNumbersHaveReached9999()
        {
            IRecipientsManager mgr = Manager();
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            IAvailability old = Save(mgr, "Old" + suffix, new DateTime(2000, 1, 1), new DateTime(2000, 1, 3));
            IAvailability added = null;
            try
            {
                using (SqlConnection connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora))
                using (SqlCommand command = new SqlCommand("UPDATE TimeIntervals SET Id_Interval = 9999 WHERE Ref_IDSet = @s", connection))
                {
                    command.Parameters.AddWithValue("@s", old.ID);
                    command.ExecuteNonQuery();
                }

                // The new save must number its interval with 9999 already in use.
                added = Save(mgr, "New" + suffix, new DateTime(2000, 6, 1), new DateTime(2000, 8, 31));

                // Reading back both sets' stop dates shows neither interval was lost or
                // overwritten.
                Assert.Equal(new DateTime(2000, 8, 31), mgr.GetAvailability(added.ID).Intervals.Single().StopDate);
                Assert.Equal(new DateTime(2000, 1, 3), mgr.GetAvailability(old.ID).Intervals.Single().StopDate);
            }
            finally
            {
                // Added stays null if the save above threw, and may then have nothing to delete.
                if (added != null && mgr.GetAvailability(added.ID) != null) mgr.DeleteAvailability(added.ID);
                mgr.DeleteAvailability(old.ID);
            }
        }

        [Fact]
        public void AnAvailabilityARouteUsesAndTheAlwaysOneAreNotDeleted()
        {
            IRecipientsManager mgr = Manager();
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            // A full-year interval, so only the route link below blocks the delete.
            IAvailability rule = Save(mgr, "Rule" + suffix, new DateTime(2000, 1, 1), new DateTime(2000, 12, 31));
            IReceiver receiver = mgr.CreateNewReceiver(English);
            receiver.Name = "Rcv" + suffix;
            receiver.Description = string.Empty;
            mgr.SaveReceiver(receiver);
            try
            {
                IRoute route = mgr.CreateNewRoute(receiver.ID, English);
                route.Type = mgr.GetRouteType("3", English);
                route.Address = "rule@example.org";
                // Linking the availability to the route puts it in use.
                route.Availabilities.Add(mgr.GetAvailability(rule.ID));
                receiver.Routes.Add(route);
                mgr.SaveReceiver(receiver);

                BusinessLayerException inUse = Assert.Throws<BusinessLayerException>(() => mgr.DeleteAvailability(rule.ID));
                // Label 1288 is the one expected for an availability in use.
                Assert.Equal(1288, inUse.DictionaryLabelId);
                BusinessLayerException always = Assert.Throws<BusinessLayerException>(() => mgr.DeleteAvailability(mgr.GetAvailabilityOfTypeAlways().ID));
                // Label 1303 is the one expected for the always availability.
                Assert.Equal(1303, always.DictionaryLabelId);
            }
            finally
            {
                // The receiver and its route go first, so the availability is no longer in use
                // when it is deleted.
                mgr.DeleteReceiver(receiver.ID);
                mgr.DeleteAvailability(rule.ID);
            }
        }
    }
}
