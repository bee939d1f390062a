namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Flash alarm record, the element type of IFlashAlarmsResultsCollection.Add. No caller reads
    /// or writes one, so no member is declared.
    /// </summary>
    [ComImport]
    [Guid("F0ABE5DF-1BD3-41DA-806F-E7D82C12E590")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface FlashDescript
    {
    }
}
