/*
 * Checks how the schedulation kinds work out their run times. Each test builds a schedulation from
 * a start day or moment and asks it for its first run, then for the run after a given moment. Bad
 * settings are tested in two ways: some are refused when the schedulation is built, others only
 * when a run time is asked for.
 */
using System;
using Ixvoto.Scheduler;
using Xunit;

namespace Ixvoto.Tests.Business
{
    public class SchedulationTests
    {
        /// <summary>
        /// Fixed reference moment. Grid times in the periodic test are counted from it, and the
        /// scheduling tests also use it as a moment to query.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2030, 1, 1, 8, 0, 0);

        // 025 has no concrete single-run kind: SingleTimeSchedulation (start day + time of day) is
        // only the base of PeriodicSchedulation, so its first execution is checked here.
        [Fact]
        public void PeriodicRunsFromItsStartDayAndTimeOnThePeriodGrid()
        {
            // The grid runs Start, Start+15 min, Start+30 min, and so on.
            var schedulation = new PeriodicSchedulation(Start, TimeSpan.FromMinutes(15));

            Assert.Equal(Start, schedulation.FirstExecution);
            // A moment before the start gives the start itself, not a grid point before it.
            Assert.Equal(Start, schedulation.GetExecutionAfter(Start.AddHours(-3)));
            // Start+20 min falls between grid points 15 and 30, so the answer is the 30-minute
            // point.
            Assert.Equal(Start.AddMinutes(30), schedulation.GetExecutionAfter(Start.AddMinutes(20)));
            // A moment exactly on a grid point gives the next point, so the result is strictly
            // after the moment asked about.
            Assert.Equal(Start.AddMinutes(30), schedulation.GetExecutionAfter(Start.AddMinutes(15)));
        }

        [Fact]
        public void PeriodicRefusesAPeriodBelowOneHundredMilliseconds()
        {
            // The 50 ms period is refused by the constructor, before any run time is computed.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PeriodicSchedulation(Start, TimeSpan.FromMilliseconds(50)));
        }

        [Fact]
        public void OrdinalDaySkipsMonthsTooShortAndDaysBeforeTheStart()
        {
            var sixOClock = new Time(TimeSpan.FromHours(6));
            // 2030 January has 31 days, so the first run is January 31.
            var day31 = new OrdinalDayMonthlySchedulation(new Date(2030, 1, 1), new[] { sixOClock }, 31, MonthsOfYear.All);
            Assert.Equal(new DateTime(2030, 1, 31, 6, 0, 0), day31.FirstExecution);
            // April has only 30 days and is skipped, so the run after April 10 is May 31.
            Assert.Equal(new DateTime(2030, 5, 31, 6, 0, 0), day31.GetExecutionAfter(new DateTime(2030, 4, 10)));

            // January 5 falls before the January 15 start day, so the first run moves to February
            // 5.
            var day5 = new OrdinalDayMonthlySchedulation(new Date(2030, 1, 15), new[] { sixOClock }, 5, MonthsOfYear.All);
            Assert.Equal(new DateTime(2030, 2, 5, 6, 0, 0), day5.FirstExecution);
            // A moment before the start still yields the first run, not January 5.
            Assert.Equal(new DateTime(2030, 2, 5, 6, 0, 0), day5.GetExecutionAfter(new DateTime(2030, 1, 2)));
        }

        [Fact]
        public void OrdinalDayRefusesADayNoAllowedMonthHas()
        {
            // No month has a day 32, so the constructor refuses it.
            Assert.Throws<ArgumentException>(() => new OrdinalDayMonthlySchedulation(new Date(2030, 1, 1), new[] { new Time() }, 32, MonthsOfYear.All));

            // Day 30 is a valid day in general, so construction succeeds; February never has one,
            // so only asking for a run fails.
            var february30 = new OrdinalDayMonthlySchedulation(new Date(2030, 1, 1), new[] { new Time() }, 30, MonthsOfYear.February);
            Assert.Throws<InvalidOperationException>(() => february30.FirstExecution);
            Assert.Throws<InvalidOperationException>(() => february30.GetExecutionAfter(Start));
        }

        [Fact]
        public void OrdinalWeekFindsTheNthAndTheLastWeekdayOfAllowedMonths()
        {
            // 2030 January 1 is a Tuesday, so January's Fridays are 4, 11, 18 and 25. The last one
            // is the 25th, at midnight from the default Time.
            var lastFriday = new OrdinalWeekMonthlySchedulation(new Date(2030, 1, 1), new Time(), DayOfWeek.Friday, WeekOfMonth.Last, MonthsOfYear.All);
            Assert.Equal(new DateTime(2030, 1, 25), lastFriday.FirstExecution);
            // February's Fridays are 1, 8, 15 and 22. Asking from the January run itself moves to
            // February 22.
            Assert.Equal(new DateTime(2030, 2, 22), lastFriday.GetExecutionAfter(new DateTime(2030, 1, 25)));

            // Only February and May are allowed. Their Tuesdays start on February 5 and May 7, so
            // the second ones are the 12th and the 14th.
            var secondTuesday = new OrdinalWeekMonthlySchedulation(new Date(2030, 1, 1), new Time(TimeSpan.FromHours(9)), DayOfWeek.Tuesday, WeekOfMonth.Second, MonthsOfYear.February | MonthsOfYear.May);
            Assert.Equal(new DateTime(2030, 2, 12, 9, 0, 0), secondTuesday.FirstExecution);
            // Asking from the February run skips March and April, which are not in the mask.
            Assert.Equal(new DateTime(2030, 5, 14, 9, 0, 0), secondTuesday.GetExecutionAfter(new DateTime(2030, 2, 12, 9, 0, 0)));
        }
    }
}
