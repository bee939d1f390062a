/*
 * Handler delegate type that receives only an int handle and is hidden from COM.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvScanInstrumentsEndEventHandler(int handle);
}
