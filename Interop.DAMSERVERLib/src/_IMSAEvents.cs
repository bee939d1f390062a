/*
 * Declares a dispatch-only COM event interface that is imported by its GUID rather than
 * implemented in .NET. Calls travel through IDispatch by the DispId numbers 1 to 7, so those
 * numbers, not the order of declaration, must match the server's. Each of the seven members has an
 * _IMSAEvents_ delegate in this namespace with the same parameters.
 */
namespace DAMSERVERLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("09764783-BD47-4507-8302-C40AA1F3F3B6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _IMSAEvents
    {
        /// <summary>
        /// With InternalCall and the Runtime code type, the method has no managed body, and the
        /// runtime forwards the call to COM. The result struct is marshalled in and out, so the
        /// callee's changes are copied back to the caller.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvStartConnectionResult(int handle, [In, Out] ref UDTConnectionResult result);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void EvLinkLost(int handle);

        /// <summary>
        /// Profile strings cross the boundary as COM BSTRs, which the marshaller converts to and
        /// from .NET strings.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvDownLoadInProgress(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, int size);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void EvDownLoadFailure(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, MSA_HOST_END_CODE code);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvNewDataAvailable(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, [MarshalAs(UnmanagedType.BStr)] string filename, int size);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvNewAlarmsAvailable(int handle, [MarshalAs(UnmanagedType.BStr)] string profile, [MarshalAs(UnmanagedType.BStr)] string filename, int size);

        /// <summary>
        /// Declared as plain System.Array, so the element type is whatever the COM side sends;
        /// being in/out, a changed or replaced array is marshalled back.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EvNewRvdData(int handle, byte address, [In, Out] ref Array dispbuffer);
    }
}
