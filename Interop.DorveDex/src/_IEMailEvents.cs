namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of the e-mail router.
    /// </summary>
    [ComImport]
    [Guid("74632F5B-E2E3-4FD5-B137-BA50FA5F084B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IEMailEvents {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvCompleted(int nTaskID, quaroro_status_t status);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvMailLock();
    }
    
    [ComVisible(false)]
    public delegate void _IEMailEvents_EvCompletedEventHandler(int nTaskID, quaroro_status_t status);
    
    [ComVisible(false)]
    public delegate void _IEMailEvents_EvMailLockEventHandler();
    
    /// <summary>
    /// Managed side of the _IEMailEvents connection point: each add advises one sink through
    /// _IEMailEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IEMailEvents), typeof(_IEMailEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IEMailEvents_Event {
        void add_EvCompleted(_IEMailEvents_EvCompletedEventHandler PassedDelegate);
        void remove_EvCompleted(_IEMailEvents_EvCompletedEventHandler PassedDelegate);
        void add_EvMailLock(_IEMailEvents_EvMailLockEventHandler PassedDelegate);
        void remove_EvMailLock(_IEMailEvents_EvMailLockEventHandler PassedDelegate);
    }
}
