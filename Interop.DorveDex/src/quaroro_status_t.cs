namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Completion status of a fax or e-mail task, passed through EvCompleted. No caller names a
    /// value, so none is declared; handlers receive the server's number as it is.
    /// </summary>
    public enum quaroro_status_t {
    }
}
