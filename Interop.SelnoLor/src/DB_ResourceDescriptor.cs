namespace SelnoLor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One resource of an instrument as CheckNewPhysConf takes and returns it. The field name
    /// ResouceIndex is spelled as the callers use it.
    /// Elements of VT_RECORD SAFEARRAYs, hence the GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("F980DA3B-764A-4139-B8F6-69AF551F7F78")]
    public struct DB_ResourceDescriptor
    {
        public int PhysInstrumentCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        public int ResourceType;
        public int ResouceIndex;
        public int ResourceCode;
        public int MeasureId;
        public int ResolutionID;
        public int AcqFrequency;
        public short StandByFlag;
    }
}
