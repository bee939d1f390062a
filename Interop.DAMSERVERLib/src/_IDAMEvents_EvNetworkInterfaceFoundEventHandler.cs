/*
 * Handler delegate taking a handle, a UDTInstrumentInfo marshalled in and out by reference, and an
 * int lDisabled.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvNetworkInterfaceFoundEventHandler(int handle, [In, Out] ref UDTInstrumentInfo info, int lDisabled);
}
