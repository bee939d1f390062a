/*
 * Handler delegate matching EvStartConnectionResult, with the UDTConnectionResult marshalled in
 * and out by reference.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvStartConnectionResultEventHandler(int handle, [In, Out] ref UDTConnectionResult result);
}
