namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interface: `new Init()` creates a InitClass. It carries the default interface's GUID
    /// and adds the event methods of _IInitEvents.
    /// </summary>
    [ComImport]
    [Guid("2DE92A0F-75A2-46A6-87B1-7B67668F6EBB")]
    [CoClass(typeof(InitClass))]
    public interface Init : IInit, _IInitEvents_Event {
    }
}
