namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// One modem found by the autodetect: device id, device name and the port it sits on.
    /// Elements of the SAFEARRAYs that ConfigClass returns, hence VT_RECORD with this GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("9D1B3672-8E72-4217-919E-D86DE08686C3")]
    public struct UDTModemDeviceInfo {
        public int dwDeviceID;
        [MarshalAs(UnmanagedType.BStr)]
        public string szDeviceName;
        [MarshalAs(UnmanagedType.BStr)]
        public string szPort;
    }
}
