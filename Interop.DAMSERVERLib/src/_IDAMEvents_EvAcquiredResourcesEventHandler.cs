/*
 * Delegate type for handlers taking an int handle and a by-reference COM SAFEARRAY of
 * UDTAcquiredResource records; hidden from COM.
 */
namespace DAMSERVERLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvAcquiredResourcesEventHandler(int handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTAcquiredResource))] ref Array acqres);
}
