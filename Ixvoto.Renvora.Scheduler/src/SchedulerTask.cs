/*
 * Holds one scheduled task's stored settings as plain fields behind virtual properties, and
 * Refresh is its only logic. Setting ActionType, Command or Periodicity leaves InternalType
 * unchanged; only Refresh rebuilds that number from those three objects. Apart from Refresh, every
 * property reads or writes its field with no checks or side effects.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Scheduler
{
    /// <summary>
    /// A scheduled task (an AutomatiReport row, stored through NHibernate). Its internal type packs
    /// the action base (ActionType.InternalValue), the command (hundreds) and the periodicity
    /// (last two digits); SchedulerConfigurator decodes it into ActionType, Command and
    /// Periodicity, and Refresh encodes them back before a save.
    /// </summary>
    [Serializable]
    public class SchedulerTask : ISchedulerTask
    {
        #region Private Fields

        private int _id;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private ISchedulerActionType _actionType;
        /// <summary>
        /// A new task starts enabled, while every other flag in the class starts false.
        /// </summary>
        private bool _enabled = true;
        private string _exportFileName = string.Empty;
        private ISchedulerCommand _command;
        private bool _isNew;
        private short _internalType;
        private bool _reportWeekMonth;
        private short _reportWeekDay;
        private short _reportNWorDay;
        private bool _reportEnableTime1;
        private bool _reportEnableTime2;
        private bool _reportEnableTime3;
        /// <summary>
        /// String fields start empty rather than null, so a task that has not been loaded reads as
        /// empty text.
        /// </summary>
        private string _nextPrintTime = string.Empty;
        private string _nextPrintTime0 = string.Empty;
        private string _nextPrintTime1 = string.Empty;
        private string _nextPrintTime2 = string.Empty;
        private string _nextPrintTime3 = string.Empty;
        private string _lastPrintTime = string.Empty;
        private bool _rerortRecoveryLost;
        /// <summary>
        /// Starts as a non-null periodicity of class Undefined, so calling Refresh on a fresh task
        /// keeps the last two digits the internal type already had.
        /// </summary>
        private SchedulerPeriodicity _periodicity = new SchedulerPeriodicity();
        /// <summary>
        /// The list is created once and has no setter, so callers add or remove resource IDs in
        /// this same list and cannot replace it.
        /// </summary>
        private List<int> _resourcesList = new List<int>();

        #endregion

        #region ISchedulerTask Members

        public virtual int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual ISchedulerActionType ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public virtual string ExportFileName
        {
            get { return _exportFileName; }
            set { _exportFileName = value; }
        }

        public virtual ISchedulerCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True for a task made by CreateNewSchedulerTask and not yet stored.
        /// </summary>
        public virtual bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// A plain stored value: setting it does not change ActionType, Command or Periodicity, and
        /// Refresh overwrites it entirely.
        /// </summary>
        public virtual short InternalType
        {
            get { return _internalType; }
            set { _internalType = value; }
        }

        /// <summary>
        /// For a monthly task: true when the day is given as the n-th weekday of the month.
        /// </summary>
        public virtual bool ReportWeekMonth
        {
            get { return _reportWeekMonth; }
            set { _reportWeekMonth = value; }
        }

        public virtual short ReportWeekDay
        {
            get { return _reportWeekDay; }
            set { _reportWeekDay = value; }
        }

        public virtual short ReportNWorDay
        {
            get { return _reportNWorDay; }
            set { _reportNWorDay = value; }
        }

        public virtual bool ReportEnableTime1
        {
            get { return _reportEnableTime1; }
            set { _reportEnableTime1 = value; }
        }

        public virtual bool ReportEnableTime2
        {
            get { return _reportEnableTime2; }
            set { _reportEnableTime2 = value; }
        }

        public virtual bool ReportEnableTime3
        {
            get { return _reportEnableTime3; }
            set { _reportEnableTime3 = value; }
        }

        public virtual string NextPrintTime
        {
            get { return _nextPrintTime; }
            set { _nextPrintTime = value; }
        }

        public virtual string NextPrintTime0
        {
            get { return _nextPrintTime0; }
            set { _nextPrintTime0 = value; }
        }

        public virtual string NextPrintTime1
        {
            get { return _nextPrintTime1; }
            set { _nextPrintTime1 = value; }
        }

        public virtual string NextPrintTime2
        {
            get { return _nextPrintTime2; }
            set { _nextPrintTime2 = value; }
        }

        public virtual string NextPrintTime3
        {
            get { return _nextPrintTime3; }
            set { _nextPrintTime3 = value; }
        }

        public virtual string LastPrintTime
        {
            get { return _lastPrintTime; }
            set { _lastPrintTime = value; }
        }

        public virtual bool RerortRecoveryLost
        {
            get { return _rerortRecoveryLost; }
            set { _rerortRecoveryLost = value; }
        }

        public virtual SchedulerPeriodicity Periodicity
        {
            get { return _periodicity; }
            set { _periodicity = value; }
        }

        /// <summary>
        /// The virtual resources the task reports on (AutomatiReportVar).
        /// </summary>
        public virtual List<int> ResourcesList
        {
            get { return _resourcesList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the action type, command and periodicity back into the internal type. A
        /// periodicity with no code of its own keeps the digits it had.
        /// </summary>
        public virtual void Refresh()
        {
            // Seeds the result with the current last two digits. Undefined, Multiple and
            // ClientDefined have no case in the switch, so they keep those digits; for example,
            // 1205 with ClientDefined keeps 5.
            int periodicity = _internalType % 100;
            // A null periodicity is treated as Undefined, so Refresh keeps the old digits instead
            // of throwing.
            switch (_periodicity == null ? SchedulerPeriodicityClass.Undefined : _periodicity.Class)
            {
                // Both monthly forms share code 0, so the internal type cannot tell them apart;
                // ReportWeekMonth does.
                case SchedulerPeriodicityClass.Monthly_DayOfWeek:
                case SchedulerPeriodicityClass.Monthly_DayOfMonth:
                    periodicity = 0;
                    break;
                case SchedulerPeriodicityClass.Weekly:
                    periodicity = 1;
                    break;
                case SchedulerPeriodicityClass.Daily:
                    periodicity = 2;
                    break;
                case SchedulerPeriodicityClass.Hourly:
                    periodicity = 3;
                    break;
            }

            // Adds the parts together: an action base of 1000, a command InternalValue of 3 and a
            // Weekly periodicity give 1000 + 300 + 1 = 1301.
            int internalType = periodicity;
            // Only a concrete SchedulerActionType is read. A null action type, or any other
            // ISchedulerActionType, adds nothing and leaves the base at 0.
            SchedulerActionType actionType = _actionType as SchedulerActionType;
            if (actionType != null)
                internalType += actionType.InternalValue;
            // Likewise, only a concrete SchedulerCommand adds its hundreds. Any other
            // implementation or a null command leaves the hundreds at 0.
            SchedulerCommand command = _command as SchedulerCommand;
            if (command != null)
                internalType += command.InternalValue * 100;
            // The cast is unchecked by default, so the sum has to fit in a short (at most 32767)
            // or it wraps.
            _internalType = (short)internalType;
        }

        #endregion
    }
}
