/*
 * Handler delegate taking a handle, a byte address and an untyped Array marshalled in and out by
 * reference.
 */
namespace DAMSERVERLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_Pe01EventHandler(int handle, byte address, [In, Out] ref Array dispbuffer);
}
