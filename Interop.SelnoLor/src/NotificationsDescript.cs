namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Notification record, the element type of INotificationsResultsCollection.Add. No caller
    /// reads or writes one, so no member is declared.
    /// </summary>
    [ComImport]
    [Guid("AA0939ED-3ABC-4882-90B6-C358ABF16FC4")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface NotificationsDescript
    {
    }
}
