/*
 * Handler delegate taking an int handle and a UDTInstrumentInfo marshalled in and out by
 * reference.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvInstrumentEventHandler(int handle, [In, Out] ref UDTInstrumentInfo info);
}
