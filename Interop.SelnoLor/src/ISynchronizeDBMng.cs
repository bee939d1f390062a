namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Replication interface of RenvoraDBMngClass. The service reaches the replication members on
    /// the class itself; no caller goes through this interface, so it declares none.
    /// </summary>
    [ComImport]
    [Guid("F835A453-1F81-401C-A517-45450B65921A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISynchronizeDBMng
    {
    }
}
