/*
 * Handler delegate with the same parameters as EvNewDataAvailable: an int handle, BSTR profile and
 * filename strings, and an int size.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvNewDataAvailableEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, [MarshalAs(UnmanagedType.BStr)] string filename, int size);
}
