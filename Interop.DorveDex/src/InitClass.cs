/*
 * Declares the creatable class behind the Init coclass interface. Its nine extern methods repeat
 * IInit with the same DispIds, and the runtime forwards each call to the COM object rather than
 * running managed code.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creatable COM class behind Init. Calls dispatch to the COM object; event subscriptions go
    /// to a _IInitEvents_EventProvider on its connection points.
    /// </summary>
    [ComImport]
    [Guid("5BF32894-C7E8-49C9-8294-99B48783F2A4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("DorveDex._IInitEvents\0\0")]
    public class InitClass : IInit, Init, _IInitEvents_Event {
        /// <summary>
        /// DispIds here must equal those in IInit, since late-bound calls resolve members by
        /// number.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartSmsService();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopSmsService();
        
        /// <summary>
        /// A COM boolean converted to a managed bool; true reads as stopped.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSmsServiceStopped();
        
        /// <summary>
        /// E-mail start and stop take no arguments and return nothing, like the SMS pair.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartEmailService();
        
        /// <summary>
        /// The stop call gives no result; IsEmailServiceStopped reports the state.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopEmailService();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsEmailServiceStopped();
        
        /// <summary>
        /// The fax group keeps DispIds 7 to 9, after SMS and e-mail.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartFaxService();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopFaxService();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsFaxServiceStopped();
    }
}
