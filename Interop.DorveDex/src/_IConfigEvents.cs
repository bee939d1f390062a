namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of ConfigClass. EvAutodetectCompleted is raised once the device
    /// autodetect started by StartDeviceAutodetect has finished.
    /// </summary>
    [ComImport]
    [Guid("1212BE2F-FE12-4843-84A2-BA786F870B25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IConfigEvents {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvAutodetectCompleted();
    }
    
    [ComVisible(false)]
    public delegate void _IConfigEvents_EvAutodetectCompletedEventHandler();
    
    /// <summary>
    /// Managed side of the _IConfigEvents connection point: each add advises one sink through
    /// _IConfigEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IConfigEvents), typeof(_IConfigEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IConfigEvents_Event {
        void add_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate);
        void remove_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate);
    }
}
