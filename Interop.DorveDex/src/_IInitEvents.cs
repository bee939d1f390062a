namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of InitClass. It declares no events; the connection point exists only
    /// so that the provider can be built.
    /// </summary>
    [ComImport]
    [Guid("22B69A56-A842-4B07-B579-49314A690F17")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IInitEvents {
    }
    
    /// <summary>
    /// Managed side of the _IInitEvents connection point: each add advises one sink through
    /// _IInitEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IInitEvents), typeof(_IInitEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IInitEvents_Event {
    }
}
