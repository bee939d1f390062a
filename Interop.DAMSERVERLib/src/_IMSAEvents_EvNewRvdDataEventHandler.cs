/*
 * Handler delegate matching EvNewRvdData: an int handle, a byte address and an Array passed in and
 * out by reference.
 */
namespace DAMSERVERLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvNewRvdDataEventHandler(int handle, byte address, [In, Out] ref Array dispbuffer);
}
