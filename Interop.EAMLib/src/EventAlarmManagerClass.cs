namespace EAMLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// EventAlarmManagerClass
    /// </summary>
    /// <remarks>
    /// The creatable COM class behind EventAlarmManager. Calls dispatch to the COM object; event
    /// subscriptions go to an IEventAlarmManagerEvents_EventProvider on its connection points.
    /// </remarks>
    [ComImport]
    [Guid("84972624-E7E9-47BA-9011-88E0419A775D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("EAMLib.IEventAlarmManagerEvents\0\0")]
    public class EventAlarmManagerClass : IEventAlarmManager, EventAlarmManager, IEventAlarmManagerEvents_Event {
        
        /// <summary>
        /// Start
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Start([In] int nCountryCode);
        
        /// <summary>
        /// Abort
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Abort();
        
        /// <summary>
        /// add_NotifyCmdCompletion
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        
        /// <summary>
        /// remove_NotifyCmdCompletion
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyCmdCompletion(IEventAlarmManagerEvents_NotifyCmdCompletionEventHandler handler);
        
        /// <summary>
        /// add_AlarmEventContextNeeded
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler);
        
        /// <summary>
        /// remove_AlarmEventContextNeeded
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_AlarmEventContextNeeded(IEventAlarmManagerEvents_AlarmEventContextNeededEventHandler handler);
        
        /// <summary>
        /// add_NotifyAsyncError
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler);
        
        /// <summary>
        /// remove_NotifyAsyncError
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyAsyncError(IEventAlarmManagerEvents_NotifyAsyncErrorEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewAlarmInDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewAlarmInDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewAlarmInDB(IEventAlarmManagerEvents_NotifyNewAlarmInDBEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewEventInDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewEventInDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewEventInDB(IEventAlarmManagerEvents_NotifyNewEventInDBEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewAlarmPopUp
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewAlarmPopUp
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewAlarmPopUp(IEventAlarmManagerEvents_NotifyNewAlarmPopUpEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewEventPopUp
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewEventPopUp
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewEventPopUp(IEventAlarmManagerEvents_NotifyNewEventPopUpEventHandler handler);
        
        /// <summary>
        /// add_AlarmInTwinDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler);
        
        /// <summary>
        /// remove_AlarmInTwinDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_AlarmInTwinDB(IEventAlarmManagerEvents_AlarmInTwinDBEventHandler handler);
        
        /// <summary>
        /// add_EventInTwinDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler);
        
        /// <summary>
        /// remove_EventInTwinDB
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_EventInTwinDB(IEventAlarmManagerEvents_EventInTwinDBEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewAlarmPrint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewAlarmPrint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewAlarmPrint(IEventAlarmManagerEvents_NotifyNewAlarmPrintEventHandler handler);
        
        /// <summary>
        /// add_NotifyNewEventPrint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler);
        
        /// <summary>
        /// remove_NotifyNewEventPrint
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotifyNewEventPrint(IEventAlarmManagerEvents_NotifyNewEventPrintEventHandler handler);
    }
}
