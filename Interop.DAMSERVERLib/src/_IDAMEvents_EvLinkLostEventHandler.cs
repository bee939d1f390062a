/*
 * Handler delegate type that receives only an int handle and is not exposed to COM.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvLinkLostEventHandler(int handle);
}
