namespace SelnoLor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One field-bus network as CheckNewPhysConf takes and returns it. KeySerialNumber holds the
    /// interface port (the key's serial code) as text.
    /// Elements of VT_RECORD SAFEARRAYs, hence the GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("4CD828D7-DC9F-455F-A3A2-DBF7084B4BAE")]
    public struct DB_NetworkDescriptor
    {
        public int PhysNetworkCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        [MarshalAs(UnmanagedType.BStr)]
        public string DeviceType;
        [MarshalAs(UnmanagedType.BStr)]
        public string KeySerialNumber;
        [MarshalAs(UnmanagedType.BStr)]
        public string Notes;
        public short StandByFlag;
    }
}
