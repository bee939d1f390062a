/*
 * Handler delegate matching EvDownLoadInProgress: an int handle, a BSTR profile string and an int
 * size.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvDownLoadInProgressEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, int size);
}
