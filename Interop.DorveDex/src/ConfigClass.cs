/*
 * Declares the creatable class behind the Config coclass interface. Its methods and properties
 * repeat IConfig with the same DispIds, and one add_ and remove_ pair handles
 * EvAutodetectCompleted. Every member is extern, so the runtime forwards each call or property
 * access to the COM object instead of running managed code.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creatable COM class behind Config. Calls dispatch to the COM object; event subscriptions go
    /// to a _IConfigEvents_EventProvider on its connection points.
    /// </summary>
    [ComImport]
    [Guid("430D304C-6729-450C-944B-F2555F90B48D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("DorveDex._IConfigEvents\0\0")]
    public class ConfigClass : IConfig, Config, _IConfigEvents_Event {
        /// <summary>
        /// DispIds must equal those in IConfig, since a late-bound call resolves the member by this
        /// number.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartDeviceAutodetect();
        
        /// <summary>
        /// The COM result is converted to a managed bool; IsSmsSupportAvailable follows the same
        /// rule.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsFaxSupportAvailable();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSmsSupportAvailable();
        
        /// <summary>
        /// The out Array is filled from a SAFEARRAY of VT_RECORD elements and holds
        /// UDTFaxDeviceInfo structs, so callers cast each element to that type; the struct layout
        /// must match the record the COM side writes.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetFaxDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTFaxDeviceInfo))] out Array list);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSmsDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTSmsDeviceInfo))] out Array list);
        
        /// <summary>
        /// Modems use UDTModemDeviceInfo elements, a record type separate from the fax and SMS
        /// ones.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetModemDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTModemDeviceInfo))] out Array list);
        
        /// <summary>
        /// The device ID is passed by value in one direction only; SetSmsDeviceID takes its ID the
        /// same way.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFaxDevicePort([In] int nDeviceID);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSmsDeviceID([In] int nDeviceID);
        
        /// <summary>
        /// Only a getter is declared, so assigning SmsServiceCenter does not compile.
        /// </summary>
        [DispId(9)]
        public virtual extern string SmsServiceCenter { get; }
        
        /// <summary>
        /// Crosses COM as the enum's underlying int, so the numbers of EN_SMS_ALPHABET must match
        /// the COM side.
        /// </summary>
        [DispId(10)]
        public virtual extern EN_SMS_ALPHABET SmsAlphabet { get; set; }
        
        /// <summary>
        /// String properties travel as BSTR, and each DispId is shared by its getter and setter.
        /// </summary>
        [DispId(11)]
        public virtual extern string EmailRasConnectionName { get; set; }
        
        [DispId(12)]
        public virtual extern string EmailRasConnectionUserId { get; set; }
        
        [DispId(13)]
        public virtual extern string EmailRasConnectionPassword { get; set; }
        
        [DispId(14)]
        public virtual extern string EmailSmtpFromAddress { get; set; }
        
        [DispId(15)]
        public virtual extern string EmailSmtpFromUser { get; set; }
        
        [DispId(16)]
        public virtual extern string EmailSmtpServerName { get; set; }
        
        [DispId(17)]
        public virtual extern string EmailSmtpUserId { get; set; }
        
        [DispId(18)]
        public virtual extern string EmailSmtpPassword { get; set; }
        
        /// <summary>
        /// Subscribes to EvAutodetectCompleted; the remove_ below needs an equal delegate to detach
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate);
    }
}
