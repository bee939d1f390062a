// Stand-in for the EAM COM server (EventAlarmManagerClass of Interop.EAMLib): a plain event and alarm
// manager that runs between Start and Abort and reports the completion of the abort to its clients on
// a worker thread, as the server does. It raises no alarm notifications of its own.
using System.Threading;

namespace EAMLib
{
    public class EventAlarmManagerClass : EventAlarmManager
    {
        private bool _running;
        private IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler _notifyCmdCompletion;
        private IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler _notifyNewAlarmInDB;
        private IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler _notifyNewAlarmPopUp;
        private IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler _notifyNewAlarmPrint;

        public virtual bool Start(int nCountryCode)
        {
            _running = true;
            return true;
        }

        public virtual bool Abort()
        {
            bool wasRunning = _running;
            _running = false;
            ThreadPool.QueueUserWorkItem(delegate
            {
                IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler notify = _notifyCmdCompletion;
                if (notify != null) notify(EAM_OPERATIONS_COMPLETION.EAM_COMPLETION_ABORT, 0, wasRunning ? 0 : 1, 0);
            });
            return true;
        }

        public virtual void add_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler) { _notifyCmdCompletion += handler; }
        public virtual void remove_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler) { _notifyCmdCompletion -= handler; }
        public virtual void add_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler) { _notifyNewAlarmInDB += handler; }
        public virtual void remove_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler) { _notifyNewAlarmInDB -= handler; }
        public virtual void add_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler) { _notifyNewAlarmPopUp += handler; }
        public virtual void remove_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler) { _notifyNewAlarmPopUp -= handler; }
        public virtual void add_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler) { _notifyNewAlarmPrint += handler; }
        public virtual void remove_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler) { _notifyNewAlarmPrint -= handler; }
    }
}
