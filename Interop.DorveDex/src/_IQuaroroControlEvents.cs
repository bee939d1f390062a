/*
 * Declares the dispatch interface through which the COM control calls back into managed code, one
 * delegate per callback with the same parameters, and the event interface whose add_ and remove_
 * pairs attach those delegates. The server calls each callback by its DispId, so the DispId
 * values, not the names or the declaration order, must agree with the server's type library.
 * Handlers get callbacks only after their add_ call has advised a sink through the event provider.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Outgoing interface of QuaroroControlClass. RoutingOperationCompleted reports the end of a
    /// SendSms, SendEmail or SendFax with the router type and the final routing state.
    /// </summary>
    [ComImport]
    [Guid("39F99AC1-E62E-45BF-9F9E-C2FC9618BCDE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IQuaroroControlEvents {
        /// <summary>
        /// The status here is an int while the router type is a short; the matching delegate
        /// repeats exactly these types, and changing one side alone breaks the pairing.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RouterStatusChanged(short nRouterType, int nStatus);
        
        /// <summary>
        /// Unlike RouterStatusChanged, the status here is a short, and the task id ties the event
        /// back to the operation that produced it.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RoutingOperationCompleted(int nTaskID, short nRouterType, short nStatus);
        
        /// <summary>
        /// The confirmation text arrives as a BSTR and reaches the handler as a managed string.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConfirmationReceived(short nRouterType, [MarshalAs(UnmanagedType.BStr)] string bstrConfirmation);
        
        /// <summary>
        /// All three values come as separate BSTR arguments, in sender, subject, body order.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotificationToHost([MarshalAs(UnmanagedType.BStr)] string bstrSender, [MarshalAs(UnmanagedType.BStr)] string bstrSubject, [MarshalAs(UnmanagedType.BStr)] string bstrBody);
        
        /// <summary>
        /// Carries no arguments, so a handler learns only that the event happened.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EmailLock();
    }
    
    /// <summary>
    /// Each delegate below mirrors one callback above parameter for parameter, including the short
    /// and int widths.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IQuaroroControlEvents_RouterStatusChangedEventHandler(short nRouterType, int nStatus);
    
    [ComVisible(false)]
    public delegate void _IQuaroroControlEvents_RoutingOperationCompletedEventHandler(int nTaskID, short nRouterType, short nStatus);
    
    [ComVisible(false)]
    public delegate void _IQuaroroControlEvents_ConfirmationReceivedEventHandler(short nRouterType, [MarshalAs(UnmanagedType.BStr)] string bstrConfirmation);
    
    /// <summary>
    /// Keeps the BStr marshalling of the interface method so the three strings map one to one.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IQuaroroControlEvents_NotificationToHostEventHandler([MarshalAs(UnmanagedType.BStr)] string bstrSender, [MarshalAs(UnmanagedType.BStr)] string bstrSubject, [MarshalAs(UnmanagedType.BStr)] string bstrBody);
    
    [ComVisible(false)]
    public delegate void _IQuaroroControlEvents_EmailLockEventHandler();
    
    /// <summary>
    /// Managed side of the _IQuaroroControlEvents connection point: each add advises one sink through
    /// _IQuaroroControlEvents_EventProvider, each remove unadvises the first sink holding an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IQuaroroControlEvents), typeof(_IQuaroroControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IQuaroroControlEvents_Event {
        /// <summary>
        /// Adding the same handler twice advises two sinks, so after one remove the handler still
        /// runs once per callback.
        /// </summary>
        void add_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler PassedDelegate);
        void remove_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler PassedDelegate);
        void add_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate);
        void remove_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate);
        void add_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler PassedDelegate);
        void remove_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler PassedDelegate);
        void add_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler PassedDelegate);
        void remove_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler PassedDelegate);
        void add_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler PassedDelegate);
        void remove_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler PassedDelegate);
    }
}
