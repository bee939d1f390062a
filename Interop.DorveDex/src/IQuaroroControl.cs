/*
 * Dual interface with three send methods and four string properties that set the e-mail subject,
 * the e-mail and SMS notification patterns and the fax banner. Each send takes an int first, then
 * a notification ID, an address and a message, with the strings passed as BSTR.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Routing control: sends SMS, e-mail and fax notifications. Each send is asynchronous; its end
    /// is reported by RoutingOperationCompleted. Only the members the service calls are
    /// declared.
    /// </summary>
    [ComImport]
    [Guid("AC27BBB1-9356-4670-A009-48BB4A983FBD")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IQuaroroControl {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendSms([In] int nRouterIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// Same four arguments in the same order as SendSms.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendEmail([In] int nRouterIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// The first argument is named nRouterType here, not nRouterIndex as in SendSms and
        /// SendEmail.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendFax([In] int nRouterType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// The four properties have getters and setters under DispIds 4 to 7.
        /// </summary>
        [DispId(4)]
        string EMailSubject { get; set; }
        
        [DispId(5)]
        string EMailNotificationPattern { get; set; }
        
        [DispId(6)]
        string SmsNotificationPattern { get; set; }
        
        [DispId(7)]
        string FaxBanner { get; set; }
    }
}
