/*
 * Handler delegate taking a handle, a byte address, a DAM_NETWORK_COMMAND value and an int error.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvNetworkCommandFailureEventHandler(int handle, byte address, DAM_NETWORK_COMMAND cmd, int error);
}
