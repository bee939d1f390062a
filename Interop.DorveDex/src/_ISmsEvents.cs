namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of the SMS router.
    /// </summary>
    [ComImport]
    [Guid("106C2F3F-9C1E-4BBD-8A4A-4C4E39D4D1A3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISmsEvents {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvCompleted(int nTaskID);
    }
    
    [ComVisible(false)]
    public delegate void _ISmsEvents_EvCompletedEventHandler(int nTaskID);
    
    /// <summary>
    /// Managed side of the _ISmsEvents connection point: each add advises one sink through
    /// _ISmsEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_ISmsEvents), typeof(_ISmsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISmsEvents_Event {
        void add_EvCompleted(_ISmsEvents_EvCompletedEventHandler PassedDelegate);
        void remove_EvCompleted(_ISmsEvents_EvCompletedEventHandler PassedDelegate);
    }
}
