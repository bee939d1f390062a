namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NotificationsResultsCollectionClass.
    /// </summary>
    [ComImport]
    [Guid("B3217318-D835-4C16-85D8-4BDF24C99C10")]
    [CoClass(typeof(NotificationsResultsCollectionClass))]
    public interface NotificationsResultsCollection : INotificationsResultsCollection
    {
    }
}
