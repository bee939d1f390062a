namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new MSA()` creates an MSAClass. It carries the default interface's GUID
    /// and adds the event methods of the source interface.
    /// </summary>
    [ComImport]
    [Guid("5A973B7D-EEF4-4C42-815F-32B2A77F38F5")]
    [CoClass(typeof(MSAClass))]
    public interface MSA : IMSA, _IMSAEvents_Event
    {
    }
}
