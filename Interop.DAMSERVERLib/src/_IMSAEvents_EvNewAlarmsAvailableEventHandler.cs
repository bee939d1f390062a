/*
 * Handler delegate with the same parameters as EvNewAlarmsAvailable: an int handle, BSTR profile
 * and filename strings, and an int size.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvNewAlarmsAvailableEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, [MarshalAs(UnmanagedType.BStr)] string filename, int size);
}
