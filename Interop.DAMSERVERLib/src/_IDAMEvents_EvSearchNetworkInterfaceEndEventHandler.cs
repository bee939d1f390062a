/*
 * Handler delegate type taking a single int handle and not exposed to COM.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler(int handle);
}
