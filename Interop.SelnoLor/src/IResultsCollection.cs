namespace SelnoLor
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of ResultsCollectionClass: the records a bulk read fills in. The DispIds
    /// are those of ResultsCollectionClass.
    /// </summary>
    [ComImport]
    [Guid("DC4E4D5B-DB94-4EDF-B44F-AC82532E1EF6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IResultsCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Add([MarshalAs(UnmanagedType.Interface), In] RecDescript pMatchRes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void RemoveAllItems();
    }
}
