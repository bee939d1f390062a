namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new RenvoraDBMng()` creates a RenvoraDBMngClass. It carries the default
    /// interface's GUID; callers cast it to IRenvoraConfigDataMng or IAcquiredDataMng.
    /// </summary>
    [ComImport]
    [Guid("F126CD2A-935D-4ABA-A32B-8A6E1A320A0B")]
    [CoClass(typeof(RenvoraDBMngClass))]
    public interface RenvoraDBMng : IRenvoraConfigDataMng, IRenvoraDBMngEvents_Event
    {
    }
}
