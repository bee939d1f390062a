namespace EAMLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IEventAlarmManagerEvents
    /// </summary>
    /// <remarks>
    /// Outgoing dispatch interface of the EventAlarmManager. The server calls these methods on
    /// every sink advised through IEventAlarmManagerEvents_EventProvider, by DispId.
    /// </remarks>
    [ComImport]
    [Guid("1C657E05-97BF-494E-A458-040E6129209E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEventAlarmManagerEvents {
        
        /// <summary>
        /// NotifyCmdCompletion
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyCmdCompletion([In] EAM_OPERATIONS_COMPLETION completion, [In] int commandId, [In] int result, [In] int context);
        
        /// <summary>
        /// AlarmEventContextNeeded
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AlarmEventContextNeeded([In] bool flag, [In] int first, [In] int second, [In] int third, [In] int fourth);
        
        /// <summary>
        /// NotifyAsyncError
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyAsyncError([In] EAM_ASYNC_ERRORS error);
        
        /// <summary>
        /// NotifyNewAlarmInDB
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewAlarmInDB();
        
        /// <summary>
        /// NotifyNewEventInDB
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewEventInDB();
        
        /// <summary>
        /// NotifyNewAlarmPopUp
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewAlarmPopUp([In] int id, [In, MarshalAs(UnmanagedType.BStr)] string title, [In, MarshalAs(UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// NotifyNewEventPopUp
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewEventPopUp([In] int id, [In, MarshalAs(UnmanagedType.BStr)] string title, [In, MarshalAs(UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// AlarmInTwinDB
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AlarmInTwinDB([In] int id, [In] int status);
        
        /// <summary>
        /// EventInTwinDB
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EventInTwinDB([In] int id, [In] int status);
        
        /// <summary>
        /// NotifyNewAlarmPrint
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewAlarmPrint([In] int id, [In, MarshalAs(UnmanagedType.BStr)] string title, [In, MarshalAs(UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// NotifyNewEventPrint
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyNewEventPrint([In] int id, [In, MarshalAs(UnmanagedType.BStr)] string title, [In, MarshalAs(UnmanagedType.BStr)] string message);
    }
}
