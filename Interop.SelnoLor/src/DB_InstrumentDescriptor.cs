namespace SelnoLor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One instrument of a network as CheckNewPhysConf takes and returns it. CheckFlag tells the
    /// outcome of the comparison with the stored configuration.
    /// Elements of VT_RECORD SAFEARRAYs, hence the GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("D9FA550D-8425-44CE-85FD-78CDBEE74A6D")]
    public struct DB_InstrumentDescriptor
    {
        public int PhysInstrumentCode;
        public int PhysNetworkCode;
        public int RefIDDictInstr;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        [MarshalAs(UnmanagedType.BStr)]
        public string NetworkAddress;
        [MarshalAs(UnmanagedType.BStr)]
        public string NetworkSubAddress;
        public short MicroFamily;
        public short FirmwareRelease;
        public short AdapterProfile;
        public short StandByFlag;
        public DB_INST_CHECK_FLAG CheckFlag;
    }
}
