/*
 * Handler delegate matching EvDownLoadFailure: an int handle, a BSTR profile and an
 * MSA_HOST_END_CODE.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvDownLoadFailureEventHandler(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, MSA_HOST_END_CODE code);
}
