/*
 * Declares the creatable class behind the QuaroroControl coclass interface. Its send methods and
 * string properties repeat IQuaroroControl with the same DispIds, and five add_ and remove_ pairs
 * cover RouterStatusChanged, RoutingOperationCompleted, ConfirmationReceived, NotificationToHost
 * and EmailLock. Every member is extern, so the runtime forwards calls and property access to the
 * COM object and handles the subscriptions.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creatable COM class behind QuaroroControl. Calls dispatch to the COM object; event subscriptions go
    /// to a _IQuaroroControlEvents_EventProvider on its connection points.
    /// </summary>
    [ComImport]
    [Guid("38D4C168-C838-4D66-B79C-9B757843F1CC")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("DorveDex._IQuaroroControlEvents\0\0")]
    public class QuaroroControlClass : IQuaroroControl, QuaroroControl, _IQuaroroControlEvents_Event {
        /// <summary>
        /// All four arguments go in one direction only; the three strings are marshaled as BSTR.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendSms([In] int nRouterIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendEmail([In] int nRouterIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// Its first argument is nRouterType, where SendSms and SendEmail take nRouterIndex.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendFax([In] int nRouterType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNotifyID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// Each property shares one DispId between its getter and setter, and the strings are
        /// marshaled as BSTR.
        /// </summary>
        [DispId(4)]
        public virtual extern string EMailSubject { get; set; }
        
        [DispId(5)]
        public virtual extern string EMailNotificationPattern { get; set; }
        
        /// <summary>
        /// SmsNotificationPattern and EMailNotificationPattern are separate, so SMS and e-mail text
        /// are set independently.
        /// </summary>
        [DispId(6)]
        public virtual extern string SmsNotificationPattern { get; set; }
        
        [DispId(7)]
        public virtual extern string FaxBanner { get; set; }
        
        /// <summary>
        /// Subscribes to RouterStatusChanged; each add_ advises one more sink, so a handler added
        /// twice runs twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler PassedDelegate);
        
        /// <summary>
        /// Detaches only the sink holding a delegate equal to the one passed, meaning the same
        /// method on the same target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler PassedDelegate);
        
        /// <summary>
        /// Attach this before calling a send method; a completion raised while no sink is advised
        /// reaches no handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate);
        
        /// <summary>
        /// Each event has its own delegate type, so the handler passed here must match the
        /// ConfirmationReceived signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler PassedDelegate);
        
        /// <summary>
        /// EmailLock is the last pair; detaching it needs a delegate equal to the one that was
        /// added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler PassedDelegate);
    }
}
