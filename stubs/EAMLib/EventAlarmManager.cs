// Stand-in for the EAM COM server: the interfaces, delegates and enum of its type library that the
// project uses (same names and signatures as the interop part 004).
namespace EAMLib
{
    public enum EAM_OPERATIONS_COMPLETION
    {
        EAM_COMPLETION_STOP = 1,
        EAM_COMPLETION_ABORT = 2,
    }

    public delegate void IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler(EAM_OPERATIONS_COMPLETION completion, int commandId, int result, int context);
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler();
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler(int id, string title, string message);
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler(int id, string title, string message);

    public interface IEventAlarmManager
    {
        bool Start(int nCountryCode);

        bool Abort();
    }

    public interface IEventAlarmManagerEvents_Event
    {
        void add_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        void remove_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        void add_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        void remove_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        void add_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        void remove_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        void add_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
        void remove_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
    }

    public interface EventAlarmManager : IEventAlarmManager, IEventAlarmManagerEvents_Event
    {
    }
}
