namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interface: `new QuaroroControl()` creates a QuaroroControlClass. It carries the default interface's GUID
    /// and adds the event methods of _IQuaroroControlEvents.
    /// </summary>
    [ComImport]
    [Guid("AC27BBB1-9356-4670-A009-48BB4A983FBD")]
    [CoClass(typeof(QuaroroControlClass))]
    public interface QuaroroControl : IQuaroroControl, _IQuaroroControlEvents_Event {
    }
}
