namespace SelnoLor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event side of RenvoraDBMngClass for the IRenvoraDBMngEvents source interface. No caller
    /// subscribes to these events, so none is declared.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface IRenvoraDBMngEvents_Event
    {
    }
}
