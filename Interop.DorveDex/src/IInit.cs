/*
 * Dual interface whose nine methods form three groups, one per service, each made of a start, a
 * stop and a stopped check with consecutive DispIds. Start and stop return nothing, so the
 * IsXServiceStopped method of the same service is the member that reports its state afterwards.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Starts and stops the SMS, e-mail and fax routing services and tells whether each is stopped. Only the members the service calls are
    /// declared.
    /// </summary>
    [ComImport]
    [Guid("2DE92A0F-75A2-46A6-87B1-7B67668F6EBB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IInit {
        /// <summary>
        /// Declaration order sets the vtable slots after IDispatch's, so these members must keep
        /// this order.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartSmsService();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopSmsService();
        
        /// <summary>
        /// true means the SMS service is stopped, so a running one reports false.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSmsServiceStopped();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartEmailService();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopEmailService();
        
        /// <summary>
        /// Same meaning as IsSmsServiceStopped, for e-mail.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsEmailServiceStopped();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartFaxService();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopFaxService();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsFaxServiceStopped();
    }
}
