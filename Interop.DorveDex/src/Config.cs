namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interface: `new Config()` creates a ConfigClass. It carries the default interface's GUID
    /// and adds the event methods of _IConfigEvents.
    /// </summary>
    [ComImport]
    [Guid("0C0E9BD5-807B-4DF1-ABB4-08C0E1186A95")]
    [CoClass(typeof(ConfigClass))]
    public interface Config : IConfig, _IConfigEvents_Event {
    }
}
