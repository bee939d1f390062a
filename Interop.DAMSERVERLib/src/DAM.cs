namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new DAM()` creates a DAMClass. It carries the default interface's GUID
    /// and adds the events of the source interface.
    /// </summary>
    [ComImport]
    [Guid("15AD7D9D-DED9-450C-AC47-29CADE41E13A")]
    [CoClass(typeof(DAMClass))]
    public interface DAM : IDAM, _IDAMEvents_Event
    {
    }
}
