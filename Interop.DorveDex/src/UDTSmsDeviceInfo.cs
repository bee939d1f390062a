namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// One SMS-capable device; matched to its modem by szDeviceName.
    /// Elements of the SAFEARRAYs that ConfigClass returns, hence VT_RECORD with this GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("D2F36D4D-5EB7-4DCF-AADE-A38ECAC7F1F1")]
    public struct UDTSmsDeviceInfo {
        public int dwDeviceID;
        [MarshalAs(UnmanagedType.BStr)]
        public string szDeviceName;
    }
}
