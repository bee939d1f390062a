/*
 * Lets .NET code subscribe delegates to the eleven notifications handled by
 * IEventAlarmManagerEvents_SinkHelper, and declares several plain enums, two of which appear as
 * handler parameters. IEventAlarmManagerEvents_EventProvider wraps the source object's
 * IConnectionPointContainer and looks up the connection point only when the first add_ call
 * arrives. For every subscription it creates a new sink, advises it, and keeps it with its cookie
 * in a list. The source calls methods on each advised sink, and a sink forwards only the one
 * notification whose delegate its creating add_ call set. A remove_ call unadvises the first sink
 * holding an equal delegate; when that sink was the only one, it also releases the connection
 * point so the next add_ starts over. Every add_ and remove_ call runs under a lock on the
 * provider instance.
 */
namespace EAMLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// EAM_ASYNC_ERRORS
    /// </summary>
    public enum EAM_ASYNC_ERRORS {
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_MEMORY_ALLOC = 0
        /// </summary>
        EAM_ASYNCH_ERROR_MEMORY_ALLOC = 0,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_MEMORY_ALLOC_OR_INTERNAL_ERROR = 1
        /// </summary>
        EAM_ASYNCH_ERROR_MEMORY_ALLOC_OR_INTERNAL_ERROR = 1,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_INTERNAL_DATA_CORRUPTION = 2
        /// </summary>
        EAM_ASYNCH_ERROR_INTERNAL_DATA_CORRUPTION = 2,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_INSERT_FLASH_ALARM_IN_DB = 3
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_INSERT_FLASH_ALARM_IN_DB = 3,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_INSERT_FLASH_EVENT_IN_DB = 4
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_INSERT_FLASH_EVENT_IN_DB = 4,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_INSERT_NOTIFICATION_IN_DB = 5
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_INSERT_NOTIFICATION_IN_DB = 5,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_UPDATE_NOTIF_IN_DB = 6
        /// </summary>
        EAM_ASYNCH_ERROR_UPDATE_NOTIF_IN_DB = 6,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_UPDATE_FLASH_ALARM_IN_DB = 7
        /// </summary>
        EAM_ASYNCH_ERROR_UPDATE_FLASH_ALARM_IN_DB = 7,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_ALARM_DESCRIPTION = 8
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_ALARM_DESCRIPTION = 8,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_ALARM_CLASS_ID_NOT_FOUND = 9
        /// </summary>
        EAM_ASYNCH_ERROR_ALARM_CLASS_ID_NOT_FOUND = 9,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_ALARM_CLASS_INFO = 10
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_ALARM_CLASS_INFO = 10,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_PHYS_DEST_ASSOC_TO_ACTION = 11
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_PHYS_DEST_ASSOC_TO_ACTION = 11,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_ABORTED_ALARMS = 12
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_ABORTED_ALARMS = 12,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_NOTIFICATIONS_FOR_ABORTED_ALARMS = 13
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_NOTIFICATIONS_FOR_ABORTED_ALARMS = 13,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_POST_ROUTING_REQUEST_TO_GRM_INVALID_ROUTING_ACTION = 14
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_POST_ROUTING_REQUEST_TO_GRM_INVALID_ROUTING_ACTION = 14,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_INTERNAL_ERROR_ON_RECEIVING_ROUTING_RESULT = 15
        /// </summary>
        EAM_ASYNCH_ERROR_INTERNAL_ERROR_ON_RECEIVING_ROUTING_RESULT = 15,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_WRONG_CONFIRM_PASSWORD = 16
        /// </summary>
        EAM_ASYNCH_ERROR_WRONG_CONFIRM_PASSWORD = 16,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_CANNOT_INSTANTIATE_COM_OBJECT = 17
        /// </summary>
        EAM_ASYNCH_ERROR_CANNOT_INSTANTIATE_COM_OBJECT = 17,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_PROCESS_EVENT = 18
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_PROCESS_EVENT = 18,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_PROCESS_ALARM = 19
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_PROCESS_ALARM = 19,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_GET_LOG_DESTINATION_PASSWORD = 20
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_GET_LOG_DESTINATION_PASSWORD = 20,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_UPDATE_EXECSTATUS = 21
        /// </summary>
        EAM_ASYNCH_ERROR_UPDATE_EXECSTATUS = 21,
        
        /// <summary>
        /// EAM_ASYNCH_ERROR_FAILED_CLOSE_CONTEXTS = 22
        /// </summary>
        EAM_ASYNCH_ERROR_FAILED_CLOSE_CONTEXTS = 22,
    }
    
    /// <summary>
    /// EAM_OPERATIONS_COMPLETION
    /// </summary>
    public enum EAM_OPERATIONS_COMPLETION {
        
        /// <summary>
        /// EAM_COMPLETION_STOP = 1
        /// </summary>
        EAM_COMPLETION_STOP = 1,
        
        /// <summary>
        /// EAM_COMPLETION_ABORT = 2
        /// </summary>
        EAM_COMPLETION_ABORT = 2,
    }
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyCmdCompletion
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler(EAM_OPERATIONS_COMPLETION completion, int commandId, int result, int context);
    
    /// <summary>
    /// IEventAlarmManagerEvents_AlarmEventContextNeeded
    /// </summary>
    public delegate void IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler(bool flag, int first, int second, int third, int fourth);
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyAsyncError
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler(EAM_ASYNC_ERRORS error);
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewAlarmInDB
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler();
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewEventInDB
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler();
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewAlarmPopUp
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler(int id, string title, string message);
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewEventPopUp
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler(int id, string title, string message);
    
    /// <summary>
    /// IEventAlarmManagerEvents_AlarmInTwinDB
    /// </summary>
    public delegate void IEventAlarmManagerEvents_AlarmInTwinDBEventHandler(int id, int status);
    
    /// <summary>
    /// IEventAlarmManagerEvents_EventInTwinDB
    /// </summary>
    public delegate void IEventAlarmManagerEvents_EventInTwinDBEventHandler(int id, int status);
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewAlarmPrint
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler(int id, string title, string message);
    
    /// <summary>
    /// IEventAlarmManagerEvents_NotifyNewEventPrint
    /// </summary>
    public delegate void IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler(int id, string title, string message);
    
    /// <summary>
    /// IEventAlarmManagerEvents_Event
    /// </summary>
    [Guid("1C657E05-97BF-494E-A458-040E6129209E")]
    [ComEventInterface(typeof(IEventAlarmManagerEvents), typeof(IEventAlarmManagerEvents_SinkHelper))]
    public interface IEventAlarmManagerEvents_Event {
        /// <summary>
        /// Each add_/remove_ pair below is the accessor form of one event, and
        /// IEventAlarmManagerEvents_EventProvider implements them. Here, adding a
        /// NotifyCmdCompletion handler advises a new sink on the COM connection point; the handler
        /// then receives an EAM_OPERATIONS_COMPLETION value and three ints for every completion the
        /// source reports.
        /// </summary>
        void add_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        /// <summary>
        /// Drops only the first sink whose delegate equals handler, so a handler added twice needs
        /// two remove calls. A handler that was never added is ignored.
        /// </summary>
        void remove_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        /// <summary>
        /// The handler receives a bool followed by four ints, exactly as the source passes them to
        /// the sink.
        /// </summary>
        void add_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler);
        /// <summary>
        /// Matching uses delegate equality, so a delegate built anew from the same method and
        /// target also unsubscribes.
        /// </summary>
        void remove_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler);
        /// <summary>
        /// The handler receives an EAM_ASYNC_ERRORS value from the source; the values are passed
        /// through unchecked.
        /// </summary>
        void add_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler);
        /// <summary>
        /// Removes one subscription per call, the earliest one still registered with an equal
        /// delegate.
        /// </summary>
        void remove_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler);
        /// <summary>
        /// The handler takes no arguments, so it learns only that the notification fired, not what
        /// caused it.
        /// </summary>
        void add_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        /// <summary>
        /// Once no sink remains, the provider also releases its connection point.
        /// </summary>
        void remove_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        /// <summary>
        /// Like NotifyNewAlarmInDB, this handler carries no data.
        /// </summary>
        void add_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler);
        /// <summary>
        /// Has no effect if no subscription was ever made, because the provider's sink list is
        /// still null then.
        /// </summary>
        void remove_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler);
        /// <summary>
        /// The handler receives an int id plus title and message strings, as the source passes
        /// them.
        /// </summary>
        void add_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        /// <summary>
        /// Each successful call unadvises exactly one sink from the source.
        /// </summary>
        void remove_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        /// <summary>
        /// Has the same signature shape as the alarm pop-up handler but is stored in a separate
        /// sink field.
        /// </summary>
        void add_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler);
        /// <summary>
        /// Sinks created for other events have a null field for this event and are never matched
        /// here.
        /// </summary>
        void remove_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler);
        /// <summary>
        /// The handler receives two ints, an id and a status, passed through without conversion.
        /// </summary>
        void add_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler);
        /// <summary>
        /// Unsubscribing requires the lock on the provider, so it waits for any add_ or remove_
        /// call still running.
        /// </summary>
        void remove_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler);
        /// <summary>
        /// Works like AlarmInTwinDB but fills the EventInTwinDB field of its own sink.
        /// </summary>
        void add_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler);
        /// <summary>
        /// If the removed sink was the only one left, the connection point is released as well.
        /// </summary>
        void remove_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler);
        /// <summary>
        /// The handler receives an id, a title and a message, just as the pop-up handlers do.
        /// </summary>
        void add_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
        /// <summary>
        /// Removes at most one sink per call and stops searching after the first match.
        /// </summary>
        void remove_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
        /// <summary>
        /// The last of the eleven add_ accessors; each one follows the same advise-and-store
        /// sequence.
        /// </summary>
        void add_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler);
        /// <summary>
        /// Like the other remove_ accessors, this leaves the provider uninitialised after its last
        /// subscription has been removed.
        /// </summary>
        void remove_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler);
    }
    
    /// <summary>
    /// IEventAlarmManagerEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEventAlarmManagerEvents_SinkHelper : IEventAlarmManagerEvents {
        
        /// <summary>
        /// m_NotifyCmdCompletionDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler m_NotifyCmdCompletionDelegate;
        
        /// <summary>
        /// m_AlarmEventContextNeededDelegate
        /// </summary>
        public IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler m_AlarmEventContextNeededDelegate;

        /// <summary>
        /// m_NotifyAsyncErrorDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler m_NotifyAsyncErrorDelegate;

        /// <summary>
        /// m_NotifyNewAlarmInDBDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler m_NotifyNewAlarmInDBDelegate;

        /// <summary>
        /// m_NotifyNewEventInDBDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler m_NotifyNewEventInDBDelegate;

        /// <summary>
        /// m_NotifyNewAlarmPopUpDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler m_NotifyNewAlarmPopUpDelegate;

        /// <summary>
        /// m_NotifyNewEventPopUpDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler m_NotifyNewEventPopUpDelegate;

        /// <summary>
        /// m_AlarmInTwinDBDelegate
        /// </summary>
        public IEventAlarmManagerEvents_AlarmInTwinDBEventHandler m_AlarmInTwinDBDelegate;

        /// <summary>
        /// m_EventInTwinDBDelegate
        /// </summary>
        public IEventAlarmManagerEvents_EventInTwinDBEventHandler m_EventInTwinDBDelegate;

        /// <summary>
        /// m_NotifyNewAlarmPrintDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler m_NotifyNewAlarmPrintDelegate;

        /// <summary>
        /// m_NotifyNewEventPrintDelegate
        /// </summary>
        public IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler m_NotifyNewEventPrintDelegate;

        /// <summary>
        /// m_dwCookie
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// NotifyCmdCompletion
        /// </summary>
        public void NotifyCmdCompletion(EAM_OPERATIONS_COMPLETION completion, int commandId, int result, int context) {
            // Each sink is created for a single event, so all of its delegate fields but one stay
            // null, and calls for the other events end here without effect. Because the fields are
            // public, the test is needed even for the event the sink was made for.
            if ((this.m_NotifyCmdCompletionDelegate != null)) {
                // Passes the arguments on unchanged. An exception thrown by the handler propagates
                // out of this method, and the interop layer returns it to the COM caller as a
                // failure HRESULT.
                this.m_NotifyCmdCompletionDelegate(completion, commandId, result, context);
            }
        }
        
        /// <summary>
        /// AlarmEventContextNeeded
        /// </summary>
        public void AlarmEventContextNeeded(bool flag, int first, int second, int third, int fourth) {
            // Null for every sink not created by add_AlarmEventContextNeeded, so those sinks
            // ignore this call.
            if ((this.m_AlarmEventContextNeededDelegate != null)) {
                // The bool and the four ints reach the handler in the same order the source
                // supplied them.
                this.m_AlarmEventContextNeededDelegate(flag, first, second, third, fourth);
            }
        }
        
        /// <summary>
        /// NotifyAsyncError
        /// </summary>
        public void NotifyAsyncError(EAM_ASYNC_ERRORS error) {
            // Only the sink created by add_NotifyAsyncError has this field set.
            if ((this.m_NotifyAsyncErrorDelegate != null)) {
                // The error value is an enum but is not range-checked, so a value outside
                // EAM_ASYNC_ERRORS reaches the handler as it arrived.
                this.m_NotifyAsyncErrorDelegate(error);
            }
        }
        
        /// <summary>
        /// NotifyNewAlarmInDB
        /// </summary>
        public void NotifyNewAlarmInDB() {
            // With many subscribers the source calls every advised sink, and only sinks holding
            // this delegate do any work.
            if ((this.m_NotifyNewAlarmInDBDelegate != null)) {
                // Takes no arguments, so one sink per subscriber simply fires its delegate.
                this.m_NotifyNewAlarmInDBDelegate();
            }
        }
        
        /// <summary>
        /// NotifyNewEventInDB
        /// </summary>
        public void NotifyNewEventInDB() {
            // Skips the call for sinks made for any other event.
            if ((this.m_NotifyNewEventInDBDelegate != null)) {
                // Runs on whatever thread the source uses to deliver the call; this class does no
                // marshalling to another thread.
                this.m_NotifyNewEventInDBDelegate();
            }
        }
        
        /// <summary>
        /// NotifyNewAlarmPopUp
        /// </summary>
        public void NotifyNewAlarmPopUp(int id, string title, string message) {
            // A null field means this sink belongs to another event.
            if ((this.m_NotifyNewAlarmPopUpDelegate != null)) {
                // The title and message strings are handed over as received, with no null or empty
                // check.
                this.m_NotifyNewAlarmPopUpDelegate(id, title, message);
            }
        }
        
        /// <summary>
        /// NotifyNewEventPopUp
        /// </summary>
        public void NotifyNewEventPopUp(int id, string title, string message) {
            // Sinks created for alarm pop-ups keep this field null, so the two pop-up events stay
            // separate.
            if ((this.m_NotifyNewEventPopUpDelegate != null)) {
                // Forwards the id and both strings unchanged.
                this.m_NotifyNewEventPopUpDelegate(id, title, message);
            }
        }
        
        /// <summary>
        /// AlarmInTwinDB
        /// </summary>
        public void AlarmInTwinDB(int id, int status) {
            // Only the sink made by add_AlarmInTwinDB reacts to this call.
            if ((this.m_AlarmInTwinDBDelegate != null)) {
                // Id and status pass through as plain ints; the meaning of status is left to the
                // handler.
                this.m_AlarmInTwinDBDelegate(id, status);
            }
        }
        
        /// <summary>
        /// EventInTwinDB
        /// </summary>
        public void EventInTwinDB(int id, int status) {
            // Each sink forwards at most one of the eleven events, and this check keeps the others
            // out.
            if ((this.m_EventInTwinDBDelegate != null)) {
                // Forwards the same two-int shape as AlarmInTwinDB to the event-specific delegate.
                this.m_EventInTwinDBDelegate(id, status);
            }
        }
        
        /// <summary>
        /// NotifyNewAlarmPrint
        /// </summary>
        public void NotifyNewAlarmPrint(int id, string title, string message) {
            // Null unless add_NotifyNewAlarmPrint created this sink.
            if ((this.m_NotifyNewAlarmPrintDelegate != null)) {
                // Delivers the id, title and message exactly as received.
                this.m_NotifyNewAlarmPrintDelegate(id, title, message);
            }
        }
        
        /// <summary>
        /// NotifyNewEventPrint
        /// </summary>
        public void NotifyNewEventPrint(int id, string title, string message) {
            // The final forwarding method; it follows the same null-check-then-invoke pattern as
            // all the others.
            if ((this.m_NotifyNewEventPrintDelegate != null)) {
                // An exception from the handler leaves this method, just as in the other
                // forwarding methods.
                this.m_NotifyNewEventPrintDelegate(id, title, message);
            }
        }
        
        /// <summary>
        /// IEventAlarmManagerEvents_SinkHelper
        /// </summary>
        internal IEventAlarmManagerEvents_SinkHelper() {
            // A new sink starts with no cookie and no delegate. The add_ method that creates it
            // then stores the cookie returned by Advise and sets exactly one delegate. Because the
            // constructor is internal, only code in this assembly can create sinks.
            this.m_dwCookie = 0;
            // These assignments repeat the field defaults; a sink whose delegate is never set
            // forwards nothing.
            this.m_NotifyCmdCompletionDelegate = null;
            this.m_AlarmEventContextNeededDelegate = null;
            this.m_NotifyAsyncErrorDelegate = null;
            this.m_NotifyNewAlarmInDBDelegate = null;
            this.m_NotifyNewEventInDBDelegate = null;
            this.m_NotifyNewAlarmPopUpDelegate = null;
            this.m_NotifyNewEventPopUpDelegate = null;
            this.m_AlarmInTwinDBDelegate = null;
            this.m_EventInTwinDBDelegate = null;
            this.m_NotifyNewAlarmPrintDelegate = null;
            this.m_NotifyNewEventPrintDelegate = null;
        }
    }
    
    /// <summary>
    /// IEventAlarmManagerEvents_EventProvider
    /// </summary>
    internal sealed partial class IEventAlarmManagerEvents_EventProvider : IEventAlarmManagerEvents_Event, System.IDisposable {
        
        /// <summary>
        /// IEventAlarmManagerEvents_EventProvider
        /// </summary>
        public IEventAlarmManagerEvents_EventProvider(object connectionPointContainer) {
            // Keeps only the container and makes no COM calls yet; connection-point lookup waits
            // for the first add_. The cast throws InvalidCastException when the object does not
            // expose IConnectionPointContainer, so a bad source fails here rather than on the
            // first subscription.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Init
        /// </summary>
        private void Init() {
            // Called only from add_ methods, while the provider lock is held and m_ConnectionPoint
            // is null.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // The byte-array Guid constructor requires exactly 16 bytes. The resulting identifier
            // names the outgoing interface whose connection point is requested.
            System.Guid g = new System.Guid(new System.Byte[] {
                    5,
                    126,
                    101,
                    28,
                    191,
                    151,
                    78,
                    73,
                    164,
                    88,
                    4,
                    14,
                    97,
                    41,
                    32,
                    158});
            // With this ComTypes signature, a failure HRESULT (for example, when the container has
            // no such connection point) is thrown as an exception. That exception leaves
            // m_ConnectionPoint null, and the lock is still released by the caller's finally
            // block.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            // A non-null m_ConnectionPoint is what marks the provider as set up; add_ methods test
            // this field to decide whether to call Init.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            {
                // A new, empty list is made on every Init. m_ConnectionPoint and
                // m_aEventSinkHelpers are therefore set together here and cleared together in
                // remove_, so the add_ code can rely on the list once the connection point exists.
                this.m_aEventSinkHelpers = new System.Collections.ArrayList();
            }
        }
        
        #region IEventAlarmManagerEvents_Event Members
        
        /// <summary>
        /// add_NotifyCmdCompletion
        /// </summary>
        public void add_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler) {
            // Locking on the provider makes Init, Advise and the list update one step with respect
            // to every other add_ and remove_ call on this instance.
            System.Threading.Monitor.Enter(this);
            try {
                // Lookup is lazy: it happens on the first subscription and again after the last
                // one was removed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Every subscription gets its own sink, even when the same handler is added again,
                // so one handler can receive each event more than once.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the sink with the source and returns the cookie later needed by
                // Unadvise. If Advise throws, the sink is never stored and the finally block still
                // releases the lock.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // The delegate is set only after Advise returns, so an event delivered in between
                // finds a null field and the sink's check drops it.
                eventSink.m_NotifyCmdCompletionDelegate = handler;
                {
                    // The list keeps the sink referenced and pairs it with its cookie for the
                    // matching remove_ call.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Runs even when Init or Advise throws, so a failed subscription never leaves the
                // provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyCmdCompletion
        /// </summary>
        public void remove_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler) {
            // Uses the same lock as the add_ methods, so a removal never sees a half-built
            // subscription.
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null before the first add_ and after the last sink has been removed;
                // in both cases the call does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read before any removal. It serves both as the loop bound and
                    // as the test for whether this removal empties the list.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate equality compares target and method (and the invocation list
                        // for combined delegates), so an equal but separately built delegate still
                        // matches. Sinks for other events have this field null and are skipped.
                        if (((eventSink.m_NotifyCmdCompletionDelegate != null) 
                                    && eventSink.m_NotifyCmdCompletionDelegate.Equals(handler))) {
                            {
                                // Removing by index does not disturb the iteration because every
                                // match ends in a break.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Unadvise with the stored cookie tells the source to stop calling
                            // this sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Example: with three sinks the count is 3, so only this sink goes and
                            // the connection point stays. With a single sink the count is 1, and
                            // execution falls through to release everything.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // ReleaseComObject drops the wrapper's reference to the connection
                            // point. Nulling both fields afterwards makes the next add_ run Init
                            // again from scratch.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            {
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one matching sink is removed per call, even if more sinks hold
                            // equal delegates.
                            break;
                        }
                    }
                }
            }
            finally {
                // Releases the lock whether or not a sink matched, and also when Unadvise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_AlarmEventContextNeeded
        /// </summary>
        public void add_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler) {
            // Shares the instance lock with all other accessors, so subscriptions to different
            // events are serialised too.
            System.Threading.Monitor.Enter(this);
            try {
                // After a full teardown by any remove_ method, this is where the connection point
                // is looked up again.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new sink dedicated to this one subscription.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here is the only handle remove_AlarmEventContextNeeded has
                // for Unadvise.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only this field is set, so the sink ignores every other event the source
                // delivers to it.
                eventSink.m_AlarmEventContextNeededDelegate = handler;
                {
                    // Skipped when Advise throws, so the list only ever holds advised sinks.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Always runs, keeping Enter and Exit paired.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_AlarmEventContextNeeded
        /// </summary>
        public void remove_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler) {
            // Takes the same lock as the add_ methods.
            System.Threading.Monitor.Enter(this);
            try {
                // Nothing to do when no subscription exists yet or all have been removed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The snapshot taken before RemoveAt decides whether the connection point must
                    // be released.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // A sink matches only when it was created for this event and holds an
                        // equal delegate.
                        if (((eventSink.m_AlarmEventContextNeededDelegate != null) 
                                    && eventSink.m_AlarmEventContextNeededDelegate.Equals(handler))) {
                            {
                                // Drops the sink from the list before unadvising it.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // If Unadvise throws, the sink is already out of the list and the
                            // connection point is kept.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // More than one sink before this removal means others still need the
                            // connection point.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Reached only when this was the last sink, so no advised sink still
                            // depends on the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Signals to the add_ methods that Init must run before the next
                            // Advise.
                            this.m_ConnectionPoint = null;
                            {
                                // Kept in step with m_ConnectionPoint so that both are null
                                // together.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, as in every remove_ method.
                            break;
                        }
                    }
                }
            }
            finally {
                // Releases the instance lock on every path.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyAsyncError
        /// </summary>
        public void add_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler) {
            // Same advise-and-store sequence as add_NotifyCmdCompletion, targeting the async-error
            // delegate.
            System.Threading.Monitor.Enter(this);
            try {
                // Init runs under the lock, so two concurrent first subscriptions do not both look
                // up the connection point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // One sink per call, even for repeated handlers.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // A failure here leaves the list unchanged.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Connects the sink's NotifyAsyncError method to the caller's handler.
                eventSink.m_NotifyAsyncErrorDelegate = handler;
                {
                    // From now on this entry is what remove_NotifyAsyncError searches.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Paired with the Enter above.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyAsyncError
        /// </summary>
        public void remove_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler) {
            // Serialised against all add_ and remove_ calls on this provider.
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means the provider is not initialised.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count before removal; for example, 1 here means this call will tear down the
                    // connection point if it finds a match.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Compares only the async-error delegate field.
                        if (((eventSink.m_NotifyAsyncErrorDelegate != null) 
                                    && eventSink.m_NotifyAsyncErrorDelegate.Equals(handler))) {
                            {
                                // The index is valid because the loop breaks immediately after.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Stops the source from delivering further calls to this sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Keeps the connection point while other subscriptions remain.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the last reference this provider holds on the connection
                            // point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Null again, so the next add_ calls Init.
                            this.m_ConnectionPoint = null;
                            {
                                // Discards the now-empty list; Init creates a fresh one.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Ends the search after the single removal.
                            break;
                        }
                    }
                }
            }
            finally {
                // Lock released on every exit path.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewAlarmInDB
        /// </summary>
        public void add_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler) {
            // Subscribes a no-argument handler using the usual lazy-init, advise and store
            // sequence.
            System.Threading.Monitor.Enter(this);
            try {
                // The connection point may be null either because nothing was ever added or
                // because the last sink was removed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // The sink's other ten delegate fields stay null.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // The sink is advised before its delegate is set.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only NotifyNewAlarmInDB calls reach this handler through this sink.
                eventSink.m_NotifyNewAlarmInDBDelegate = handler;
                {
                    // Stored together with the cookie held in the sink.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Exits the monitor on success or failure.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewAlarmInDB
        /// </summary>
        public void remove_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler) {
            // Removal takes the same lock as adding.
            System.Threading.Monitor.Enter(this);
            try {
                // Guards against a call made before any add_ or after a teardown.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Number of sinks, across all events, at the start of the search.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Skips sinks whose NotifyNewAlarmInDB field is null, which are those made
                        // for other events.
                        if (((eventSink.m_NotifyNewAlarmInDBDelegate != null) 
                                    && eventSink.m_NotifyNewAlarmInDBDelegate.Equals(handler))) {
                            {
                                // Takes the sink out of the list first.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Uses the cookie stored by add_NotifyNewAlarmInDB.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // The count includes sinks for every event, so any remaining
                            // subscription keeps the connection point open.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Executed only when the list held just this one sink.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Marks the provider uninitialised.
                            this.m_ConnectionPoint = null;
                            {
                                // Cleared together with the connection point.
                                this.m_aEventSinkHelpers = null;
                            }
                            // One removal per call.
                            break;
                        }
                    }
                }
            }
            finally {
                // Releases the lock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewEventInDB
        /// </summary>
        public void add_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler) {
            // Same pattern as add_NotifyNewAlarmInDB, for the event-side notification.
            System.Threading.Monitor.Enter(this);
            try {
                // Looks up the connection point on demand.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Separate sink for this subscription.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // Registers the sink with the source and obtains its cookie.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only this delegate field is filled.
                eventSink.m_NotifyNewEventInDBDelegate = handler;
                {
                    // Reached only after a successful Advise.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Lock released even when Advise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewEventInDB
        /// </summary>
        public void remove_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler) {
            // Locks the provider for the search and any teardown.
            System.Threading.Monitor.Enter(this);
            try {
                // Without a list there are no sinks to match.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The pre-removal count drives both the loop and the teardown decision.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Matches by delegate equality on the NotifyNewEventInDB field only.
                        if (((eventSink.m_NotifyNewEventInDBDelegate != null) 
                                    && eventSink.m_NotifyNewEventInDBDelegate.Equals(handler))) {
                            {
                                // The break that follows keeps the shifted indices from mattering.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Ends delivery to this sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Other sinks remain, so the connection point stays.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // The last sink is gone, so the connection point is released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // The next add_ will look it up again.
                            this.m_ConnectionPoint = null;
                            {
                                // Keeps the list and the connection point in step.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after one match.
                            break;
                        }
                    }
                }
            }
            finally {
                // Always exits the monitor.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewAlarmPopUp
        /// </summary>
        public void add_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler) {
            // Adds a pop-up handler that receives an id, a title and a message.
            System.Threading.Monitor.Enter(this);
            try {
                // First subscription, or first after a full teardown, triggers Init.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Fresh sink for this handler alone.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // The cookie identifies this sink for Unadvise.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Wires the sink's NotifyNewAlarmPopUp method to the handler.
                eventSink.m_NotifyNewAlarmPopUpDelegate = handler;
                {
                    // The list entry is how remove_NotifyNewAlarmPopUp finds it later.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Lock released on every path.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewAlarmPopUp
        /// </summary>
        public void remove_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler) {
            // Serialises this removal with all other accessors.
            System.Threading.Monitor.Enter(this);
            try {
                // Returns quietly when nothing is subscribed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Snapshot count used for the teardown test.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // The alarm pop-up field is checked, not the event pop-up one, so the two
                        // lists of subscribers never mix.
                        if (((eventSink.m_NotifyNewAlarmPopUpDelegate != null) 
                                    && eventSink.m_NotifyNewAlarmPopUpDelegate.Equals(handler))) {
                            {
                                // Removed from the list before Unadvise.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Unregisters using the stored cookie.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // A count above one before removal means sinks remain.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Reached when the removed sink was the only one.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Forces Init on the next add_.
                            this.m_ConnectionPoint = null;
                            {
                                // List cleared alongside the connection point.
                                this.m_aEventSinkHelpers = null;
                            }
                            // A single sink per call.
                            break;
                        }
                    }
                }
            }
            finally {
                // Exits the monitor.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewEventPopUp
        /// </summary>
        public void add_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler) {
            // Subscribes to event pop-ups; the handler shape matches the alarm variant.
            System.Threading.Monitor.Enter(this);
            try {
                // Performs the lazy setup when needed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new sink per subscription.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // Advise failure leaves no trace in the list.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Sets only the event pop-up delegate.
                eventSink.m_NotifyNewEventPopUpDelegate = handler;
                {
                    // Stores the advised sink.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Lock released.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewEventPopUp
        /// </summary>
        public void remove_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler) {
            // Same lock as every accessor.
            System.Threading.Monitor.Enter(this);
            try {
                // No list means nothing to remove.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Total sink count before this call changes it.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Compares the event pop-up field only.
                        if (((eventSink.m_NotifyNewEventPopUpDelegate != null) 
                                    && eventSink.m_NotifyNewEventPopUpDelegate.Equals(handler))) {
                            {
                                // Index removal followed by a break.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Source stops calling this sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Keeps the connection point for the remaining sinks.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Final sink removed, so the connection point is released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Next add_ re-runs Init.
                            this.m_ConnectionPoint = null;
                            {
                                // Both fields cleared together.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Ends the loop after one match.
                            break;
                        }
                    }
                }
            }
            finally {
                // Monitor exit on all paths.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_AlarmInTwinDB
        /// </summary>
        public void add_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler) {
            // Adds a handler receiving an id and a status.
            System.Threading.Monitor.Enter(this);
            try {
                // Connection point fetched on first need.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Dedicated sink for this handler.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // Advise returns the cookie used by remove_AlarmInTwinDB.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only the AlarmInTwinDB field is set.
                eventSink.m_AlarmInTwinDBDelegate = handler;
                {
                    // Kept in the shared list with sinks for all other events.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Releases the lock.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_AlarmInTwinDB
        /// </summary>
        public void remove_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler) {
            // Locks before touching the shared list.
            System.Threading.Monitor.Enter(this);
            try {
                // Quietly does nothing when uninitialised.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count taken once, before any change.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate equality on the AlarmInTwinDB field.
                        if (((eventSink.m_AlarmInTwinDBDelegate != null) 
                                    && eventSink.m_AlarmInTwinDBDelegate.Equals(handler))) {
                            {
                                // Removes the matched sink.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Unregisters it from the source.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Stops here while other sinks remain.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the connection point after the last sink.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Uninitialised again.
                            this.m_ConnectionPoint = null;
                            {
                                // List discarded with the connection point.
                                this.m_aEventSinkHelpers = null;
                            }
                            // One removal only.
                            break;
                        }
                    }
                }
            }
            finally {
                // Lock released.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_EventInTwinDB
        /// </summary>
        public void add_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler) {
            // Same sequence as add_AlarmInTwinDB for the event-side status notification.
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy lookup on first use.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // New sink instance.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // Registers the sink and receives its cookie.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Sets only the EventInTwinDB delegate.
                eventSink.m_EventInTwinDBDelegate = handler;
                {
                    // Stored after successful registration.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Lock released even on failure.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_EventInTwinDB
        /// </summary>
        public void remove_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler) {
            // Takes the provider lock.
            System.Threading.Monitor.Enter(this);
            try {
                // Exits early in effect when there is no list.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Pre-removal count.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Matches on the EventInTwinDB field.
                        if (((eventSink.m_EventInTwinDBDelegate != null) 
                                    && eventSink.m_EventInTwinDBDelegate.Equals(handler))) {
                            {
                                // Removes by index, then breaks below.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Source stops calling the sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Other sinks still need the connection point.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Only sink gone, so the connection point is released.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Next add_ must call Init.
                            this.m_ConnectionPoint = null;
                            {
                                // Cleared in step.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the match.
                            break;
                        }
                    }
                }
            }
            finally {
                // Monitor exit.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewAlarmPrint
        /// </summary>
        public void add_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler) {
            // Adds a print handler that receives an id, a title and a message.
            System.Threading.Monitor.Enter(this);
            try {
                // Runs Init when the provider is uninitialised.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Separate sink per subscription.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // A failure here throws before the delegate is set or the sink is stored.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only the alarm print delegate is set.
                eventSink.m_NotifyNewAlarmPrintDelegate = handler;
                {
                    // Now findable by remove_NotifyNewAlarmPrint.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Lock released.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewAlarmPrint
        /// </summary>
        public void remove_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler) {
            // Same locking as the other accessors.
            System.Threading.Monitor.Enter(this);
            try {
                // Nothing to search without a list.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count before removal.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Compares only the alarm print delegate.
                        if (((eventSink.m_NotifyNewAlarmPrintDelegate != null) 
                                    && eventSink.m_NotifyNewAlarmPrintDelegate.Equals(handler))) {
                            {
                                // Removes the first match.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Unadvise by cookie.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Remaining sinks keep the connection point alive.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases it when none remain.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Provider becomes uninitialised.
                            this.m_ConnectionPoint = null;
                            {
                                // List cleared together with it.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Single removal.
                            break;
                        }
                    }
                }
            }
            finally {
                // Lock released.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// add_NotifyNewEventPrint
        /// </summary>
        public void add_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler) {
            // Last add_ accessor; same steps as all the others.
            System.Threading.Monitor.Enter(this);
            try {
                // Triggers lookup on first need.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Fresh sink holding just this handler.
                IEventAlarmManagerEvents_SinkHelper eventSink = new IEventAlarmManagerEvents_SinkHelper();
                int cookie = 0;
                // The cookie goes into the sink for later Unadvise.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only the event print delegate is filled.
                eventSink.m_NotifyNewEventPrintDelegate = handler;
                {
                    // Recorded in the shared list.
                    this.m_aEventSinkHelpers.Add(eventSink);
                }
            }
            finally {
                // Exits the monitor on every path.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// remove_NotifyNewEventPrint
        /// </summary>
        public void remove_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler) {
            // Locks the provider for removal.
            System.Threading.Monitor.Enter(this);
            try {
                // Skipped when nothing is subscribed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count snapshot for the teardown check.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        IEventAlarmManagerEvents_SinkHelper eventSink = ((IEventAlarmManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Matches on the event print field.
                        if (((eventSink.m_NotifyNewEventPrintDelegate != null) 
                                    && eventSink.m_NotifyNewEventPrintDelegate.Equals(handler))) {
                            {
                                // Index removal immediately followed by a break.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                            }
                            // Source stops delivering to this sink.
                            this.m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Keeps the connection point while other sinks exist.
                            if ((eventSinkCount > 1)) {
                                break;
                            }
                            // Releases the connection point after the last sink.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Next add_ will run Init again.
                            this.m_ConnectionPoint = null;
                            {
                                // Both fields return to null together.
                                this.m_aEventSinkHelpers = null;
                            }
                            // One match per call.
                            break;
                        }
                    }
                }
            }
            finally {
                // Lock released.
                System.Threading.Monitor.Exit(this);
            }
        }
        #endregion
        
        #region IDisposable Members
        
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose() {
            // Finalize is protected on object and cannot be called directly from C#, so it is
            // reached through reflection.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Dispose has already invoked Finalize through reflection; that call dispatches
            // virtually, so any finalizer on this class runs. SuppressFinalize then stops the
            // garbage collector from calling it a second time. Dispose does not unadvise the sinks
            // that remain in the list.
            System.GC.SuppressFinalize(this);
        }
        #endregion
        
        /// <summary>
        /// m_ConnectionPointContainer
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// m_aEventSinkHelpers
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// m_ConnectionPoint
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }
    
    /// <summary>
    /// EAMIDL_WORKING_MODE
    /// </summary>
    public enum EAMIDL_WORKING_MODE {
        
        /// <summary>
        /// EAMIDL_NET_MODE = 1
        /// </summary>
        EAMIDL_NET_MODE = 1,
        
        /// <summary>
        /// EAMIDL_TWIN_MODE = 2
        /// </summary>
        EAMIDL_TWIN_MODE = 2,
    }
    
    /// <summary>
    /// EAM_CANCEL_NOTIFS_FILTERS
    /// </summary>
    public enum EAM_CANCEL_NOTIFS_FILTERS {
        
        /// <summary>
        /// ROUTER_TYPE = 0
        /// </summary>
        ROUTER_TYPE = 0,
        
        /// <summary>
        /// LOGICAL_DESTINATION = 1
        /// </summary>
        LOGICAL_DESTINATION = 1,
        
        /// <summary>
        /// PHYSICAL_DESTINATION = 2
        /// </summary>
        PHYSICAL_DESTINATION = 2,
    }
}
