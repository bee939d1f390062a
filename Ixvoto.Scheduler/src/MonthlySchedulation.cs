using System;
using System.Linq;

namespace Ixvoto.Scheduler {
    /// <summary>
    /// Runs at the daily times of the days a subclass allows, in the allowed months only.
    /// </summary>
    public abstract class MonthlySchedulation : Schedulation {

        /// <summary>
        /// The daily times used when none are given: midnight only.
        /// </summary>
        protected static readonly Time[] MIDNIGHT_ONLY = new Time[] { new Time() };

        /// <summary>
        /// Days searched for the next execution when any allowed day recurs within a year.
        /// </summary>
        protected const int MAXIMUM_DAYS_PER_YEAR = 366;

        protected Time[] _dailyTimes;

        protected MonthsOfYear _allowedMonths;

        protected MonthlySchedulation(Date startDay, Time[] dailyTimes, MonthsOfYear allowedMonths)
            : base(startDay) {
            if (dailyTimes == null || dailyTimes.Length == 0) {
                throw new ArgumentException("A monthly schedulation needs at least one daily time.", "dailyTimes");
            }
            if ((allowedMonths & MonthsOfYear.All) == MonthsOfYear.None) {
                throw new ArgumentException("A monthly schedulation needs at least one allowed month.", "allowedMonths");
            }
            this._dailyTimes = dailyTimes.OrderBy(t => t.AsTimeSpan).ToArray();
            this._allowedMonths = allowedMonths;
        }

        #region Properties

        /// <summary>
        /// The times of day to run at, earliest first.
        /// </summary>
        public Time[] DailyTimes {
            get { return this._dailyTimes; }
        }

        public MonthsOfYear AllowedMonths {
            get { return this._allowedMonths; }
        }

        /// <summary>
        /// Checks that the schedulation can ever run, before its first execution is looked for.
        /// </summary>
        public override DateTime FirstExecution {
            get {
                var horizon = this.PeriodInDays;
                return base.FirstExecution;
            }
        }

        /// <summary>
        /// The longest number of days between two executions; throws InvalidOperationException when
        /// no allowed month has an allowed day.
        /// </summary>
        protected virtual int PeriodInDays {
            get { return MAXIMUM_DAYS_PER_YEAR; }
        }

        #endregion

        protected abstract bool IsDayAllowed(Date date);

        protected static MonthsOfYear MonthOf(Date date) {
            return (MonthsOfYear)(1 << (date.Month - 1));
        }

        /// <summary>
        /// A day of the first allowed month from the given day on: the day itself when its month is
        /// allowed, else the first day of the next allowed month.
        /// </summary>
        protected Date CalculateFirstAllowedMonth(Date from) {
            var day = from;
            while ((MonthOf(day) & this.AllowedMonths) == MonthsOfYear.None) {
                day = new Date(day.Year, day.Month, 1);
                day.NextMonth();
            }
            return day;
        }

        /// <summary>
        /// The first daily time strictly after dateTime on an allowed day of an allowed month, never
        /// before FirstExecution; null when none falls within PeriodInDays days.
        /// </summary>
        protected override DateTime? CalculateNextExecutionFrom(DateTime dateTime) {
            var horizon = this.PeriodInDays;
            if (dateTime < this.FirstExecution) {
                return this.FirstExecution;
            }
            Date day = dateTime;
            for (var n = 0; n <= horizon; n++, day++) {
                if ((MonthOf(day) & this.AllowedMonths) == MonthsOfYear.None || !this.IsDayAllowed(day)) {
                    continue;
                }
                foreach (var time in this.DailyTimes) {
                    var candidate = day.Midnight.Add(time.AsTimeSpan);
                    if (candidate > dateTime) {
                        return candidate;
                    }
                }
            }
            return null;
        }
    }
}
