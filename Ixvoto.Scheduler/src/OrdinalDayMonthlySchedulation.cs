/*
 * Schedules runs on a fixed day number in each allowed month, at the first of the daily times. The
 * first execution is found by repeatedly asking the base class for the first allowed month from a
 * cursor date. The cursor moves forward whenever the ordinal day does not exist in that month or
 * falls before the start day. PeriodInDays checks the day against the allowed months, and
 * IsDayAllowed matches later dates by day number.
 */
using System;
using System.Linq;
using Ixvoto.Common;
namespace Ixvoto.Scheduler {
    public class OrdinalDayMonthlySchedulation : MonthlySchedulation {

        protected int _ordinalDay;

        /// <summary>
        /// Defaults to the 1st of every month at MIDNIGHT_ONLY; the DateTime start converts to a
        /// Date, dropping its time.
        /// </summary>
        public OrdinalDayMonthlySchedulation(DateTime startDay)
            : this(startDay, MIDNIGHT_ONLY, 1, MonthsOfYear.All) {
        }

        public OrdinalDayMonthlySchedulation(Date startDay, Time[] dailyTimes, int ordinalDay, MonthsOfYear allowedMonths)
            : base(startDay, dailyTimes, allowedMonths) {
            this.OrdinalDay = ordinalDay;
        }


        #region Properties

        public int OrdinalDay {
            get { return this._ordinalDay; }
            protected set {
                // Only the 1..31 range is checked here; whether any allowed month actually has
                // that many days is checked in PeriodInDays.
                if (value < 1 || value > 31) {
                    SolviZa.Break();
                    throw new ArgumentException(string.Format("OrdinalDay must fall in the [1..31] interval, but a {0} was provided.", value), "value");
                }
                this._ordinalDay = value;
            }
        }

        #endregion


        #region Overriden Metods

        protected override DateTime CalculateFirstExecution() {
            Date allowedMonth;
            var currDay = this.StartDay;
            DateTime candidate;
            var badDay = true;
            do {
                allowedMonth = CalculateFirstAllowedMonth(currDay);
                // Adding OrdinalDay - 1 to the 1st lets the day overflow instead of throwing, so
                // day 31 in April gives 1 May.
                candidate = new DateTime(allowedMonth.Year, allowedMonth.Month, 1).AddDays(OrdinalDay - 1);
                if (candidate.Month != allowedMonth.Month) {
                    // After an overflow the candidate is the 1st of the next month, which becomes
                    // the new cursor for the allowed-month search.
                    currDay = candidate;
                } else if (candidate < this.StartDay.Midnight) {
                    // The day has already passed in the start month, e.g. the 5th when starting on
                    // the 15th: the search goes on from the next month.
                    currDay = new DateTime(allowedMonth.Year, allowedMonth.Month, 1).AddMonths(1);
                } else {
                    badDay = false;
                }
            } while (badDay);

            // The date is rebuilt from the found month and OrdinalDay, which the loop has shown to
            // exist. DailyTimes must hold at least one entry, since only index 0 is read.
            return new DateTime(allowedMonth.Year, allowedMonth.Month, this.OrdinalDay).Add(this.DailyTimes[0].AsTimeSpan);
        }

        /// <summary>
        /// Implements the Algorithm "Check if iteration is valid" by returning
        /// the appropriate period in days that represents the longest duration 
        /// between the current date and the next possible iteration.
        /// </summary>
        protected override int PeriodInDays {
            get {
                // The 29th with only February allowed exists only in leap years, so a period
                // spanning several years is returned. February combined with other months falls
                // through to MAXIMUM_DAYS_PER_YEAR.
                if (this.OrdinalDay == 29 && this.AllowedMonths == MonthsOfYear.February) {
                    return 1464;
                }
                else if (this.OrdinalDay == 30 && ((this.AllowedMonths & MonthsOfYear.ThirtyDaysMonths) == 0) && ((this.AllowedMonths & MonthsOfYear.ThirtyOneDaysMonths) == 0)) {
                    throw new InvalidOperationException("OrdinalDay cannot be higher than 29 for none of the AllowedMonths.");
                }
                else if (this.OrdinalDay == 31 && ((this.AllowedMonths & MonthsOfYear.ThirtyOneDaysMonths) == 0)) {
                    throw new InvalidOperationException("OrdinalDay cannot be higher than 30 for none of the AllowedMonths.");
                }
                else {
                    return MAXIMUM_DAYS_PER_YEAR;
                }
            }
        }

        /// <summary>
        /// Only the day number is compared here, so 31 never matches a 30-day month.
        /// </summary>
        protected override bool IsDayAllowed(Date date) {
            return date.Day == this.OrdinalDay;
        }

        #endregion

    }


}
