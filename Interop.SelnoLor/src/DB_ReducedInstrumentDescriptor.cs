namespace SelnoLor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An instrument reduced to what SaveVirtualPhysConfig needs: its address, the serial code of
    /// its network's interface and its check state.
    /// Elements of VT_RECORD SAFEARRAYs, hence the GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("16467F07-87A8-4587-9230-4918D3776BB2")]
    public struct DB_ReducedInstrumentDescriptor
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string InstrumentNetworkAddress;
        [MarshalAs(UnmanagedType.BStr)]
        public string PCISerialNumber;
        public DB_INST_CHECK_FLAG InstrumentStatus;
    }
}
