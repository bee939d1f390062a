namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Context record of a flash alarm, the element type of IFlashAlarmsCtxCltn.Add. No caller
    /// reads or writes one, so no member is declared.
    /// </summary>
    [ComImport]
    [Guid("BED7553D-0403-4C7C-AFFE-4F047802306F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface FlashAlarmsCtx
    {
    }
}
