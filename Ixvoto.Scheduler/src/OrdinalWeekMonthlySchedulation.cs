/*
 * Schedules runs on a given weekday in a given week of each allowed month, such as a last Friday,
 * at the first daily time. GetDayFromWeek turns year, month, weekday and week into a day number or
 * UNEXISTENT_DAY. Both the first-execution search and IsDayAllowed rely on it. The search advances
 * a cursor month by month until the computed day exists and is not before the start day.
 */
using System;
using System.Linq;

namespace Ixvoto.Scheduler {
    public class OrdinalWeekMonthlySchedulation : MonthlySchedulation {

        protected const int UNEXISTENT_DAY = -1;

        protected DayOfWeek _dayOfWeek;

        protected WeekOfMonth _week;

        public OrdinalWeekMonthlySchedulation(DateTime startDay)
            : this(startDay, MIDNIGHT_ONLY, DayOfWeek.Monday, WeekOfMonth.First, MonthsOfYear.All) {
        }


        /// <summary>
        /// Wraps the single time in a one-element array for the main constructor.
        /// </summary>
        public OrdinalWeekMonthlySchedulation(Date startDay, Time theOnlyTime, DayOfWeek dayOfWeek, WeekOfMonth week, MonthsOfYear allowedMonths)
            : this(startDay, new Time[] { theOnlyTime }, dayOfWeek, week, allowedMonths) {
        }

        public OrdinalWeekMonthlySchedulation(Date startDay, Time[] dailyTimes, DayOfWeek dayOfWeek, WeekOfMonth week, MonthsOfYear allowedMonths)
            : base(startDay, dailyTimes, allowedMonths) {
            this.DayOfWeek = dayOfWeek;
            this.Week = week;
        }


        public DayOfWeek DayOfWeek {
            get {
                return _dayOfWeek;
            }
            protected set {
                _dayOfWeek = value;
            }
        }

        public WeekOfMonth Week {
            get {
                return _week;
            }
            protected set {
                _week = value;
            }
        }



        protected static int GetDayFromWeek(int year, int month, DayOfWeek day, WeekOfMonth week) {
            DateTime dateTime;
            // For Last the search starts at the month's final day and walks back. For January 2021
            // with Friday, it starts on Sunday the 31st and stops on the 29th.
            if (week == WeekOfMonth.Last) {
                dateTime = new DateTime(year, month, 1);
                dateTime = dateTime.AddMonths(1);
                dateTime = dateTime.AddDays(-1);
                while (dateTime.DayOfWeek != day) {
                    dateTime = dateTime.AddDays(-1);
                }
                return dateTime.Day;
            }

            // The loop stops at occurrence number (int)week + 1 of the weekday, because each match
            // decrements number and the loop exits only on a matching day with number negative.
            // For January 2021, Monday and a week value of 1, the 4th brings number to 0 and the
            // 11th to -1, so 11 is returned.
            var number = (int)week;
            dateTime = new DateTime(year, month, 1);
            if (dateTime.DayOfWeek == day) {
                number -= 1;
            }
            while ((number >= 0 || dateTime.DayOfWeek != day) && dateTime.Month == month) {
                dateTime = dateTime.AddDays(1);
                if (dateTime.DayOfWeek == day) {
                    number -= 1;
                }
            }

            // Running past the month end, as with a fifth occurrence that does not exist, gives
            // UNEXISTENT_DAY.
            return dateTime.Month == month ? dateTime.Day : UNEXISTENT_DAY;

        }

        protected override DateTime CalculateFirstExecution() {
            Date allowedMonth;
            int day;
            var currDay = this.StartDay;
            DateTime candidate;
            do {
                allowedMonth = CalculateFirstAllowedMonth(currDay);
                day = GetDayFromWeek(allowedMonth.Year, allowedMonth.Month, this.DayOfWeek, this.Week);

                // A missing day maps to MinValue, so the start-day comparison below also fails and
                // forces another month.
                candidate = day == UNEXISTENT_DAY
                    ? DateTime.MinValue
                    : new DateTime(allowedMonth.Year, allowedMonth.Month, day).Add(this.DailyTimes[0].AsTimeSpan);
                // The candidate carries a time of day but is compared with the start day's
                // midnight, so any time on the start day itself is accepted. NextMonth changes the
                // local copy of the Date struct, and that is what moves the cursor.
                if (candidate < this.StartDay.Midnight || day == UNEXISTENT_DAY) {
                    currDay.NextMonth();
                }
            } while (candidate < this.StartDay.Midnight || day == UNEXISTENT_DAY);

            return candidate;
        }



        /// <summary>
        /// A date matches only when it is the exact day GetDayFromWeek computes for its own month.
        /// </summary>
        protected override bool IsDayAllowed(Date date) {
            return GetDayFromWeek(date.Year, date.Month, this.DayOfWeek, this.Week) == date.Day;
        }

    }
}
