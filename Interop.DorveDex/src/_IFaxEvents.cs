namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of the fax router.
    /// </summary>
    [ComImport]
    [Guid("A9C87E72-9BF1-450F-92C8-DA5D5D1A3BDA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IFaxEvents {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvCompleted(int nTaskID, quaroro_status_t status);
    }
    
    [ComVisible(false)]
    public delegate void _IFaxEvents_EvCompletedEventHandler(int nTaskID, quaroro_status_t status);
    
    /// <summary>
    /// Managed side of the _IFaxEvents connection point: each add advises one sink through
    /// _IFaxEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IFaxEvents), typeof(_IFaxEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IFaxEvents_Event {
        void add_EvCompleted(_IFaxEvents_EvCompletedEventHandler PassedDelegate);
        void remove_EvCompleted(_IFaxEvents_EvCompletedEventHandler PassedDelegate);
    }
}
