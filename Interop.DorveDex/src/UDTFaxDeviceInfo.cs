namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// One fax-capable device; matched to its modem by szDeviceName.
    /// Elements of the SAFEARRAYs that ConfigClass returns, hence VT_RECORD with this GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("EF726678-EA33-452E-99FE-F9EEFA908CF6")]
    public struct UDTFaxDeviceInfo {
        public int dwDeviceID;
        [MarshalAs(UnmanagedType.BStr)]
        public string szDeviceName;
    }
}
