/*
 * Dual interface: a call can go through its vtable or through IDispatch using the DispIds. The
 * runtime assigns vtable slots after IDispatch's in declaration order, so reordering or inserting
 * members here shifts every later slot, while the DispIds fix the late-bound path independently.
 */
namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Device configuration: autodetect of modems and of their fax and SMS support, device selection
    /// and the e-mail (RAS and SMTP) account. Only the members the service calls are
    /// declared.
    /// </summary>
    [ComImport]
    [Guid("0C0E9BD5-807B-4DF1-ABB4-08C0E1186A95")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IConfig {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartDeviceAutodetect();
        
        /// <summary>
        /// A COM boolean converted to a managed bool.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsFaxSupportAvailable();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSmsSupportAvailable();
        
        /// <summary>
        /// The three list getters return a bool and hand back a SAFEARRAY of records as a managed
        /// Array whose element type comes from SafeArrayUserDefinedSubType.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetFaxDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTFaxDeviceInfo))] out Array list);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetSmsDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTSmsDeviceInfo))] out Array list);
        
        /// <summary>
        /// GetModemDevicesList uses its own record type, UDTModemDeviceInfo.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetModemDevicesList([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTModemDeviceInfo))] out Array list);
        
        /// <summary>
        /// Both setters take an int ID by value; [In] marks the one-way marshaling.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFaxDevicePort([In] int nDeviceID);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSmsDeviceID([In] int nDeviceID);
        
        /// <summary>
        /// Getter only, unlike the other properties.
        /// </summary>
        [DispId(9)]
        string SmsServiceCenter { get; }
        
        /// <summary>
        /// Marshaled as the enum's underlying int.
        /// </summary>
        [DispId(10)]
        EN_SMS_ALPHABET SmsAlphabet { get; set; }
        
        /// <summary>
        /// The RAS and SMTP properties are BSTR strings, each read and written through a get and
        /// set pair under one DispId.
        /// </summary>
        [DispId(11)]
        string EmailRasConnectionName { get; set; }
        
        [DispId(12)]
        string EmailRasConnectionUserId { get; set; }
        
        [DispId(13)]
        string EmailRasConnectionPassword { get; set; }
        
        [DispId(14)]
        string EmailSmtpFromAddress { get; set; }
        
        [DispId(15)]
        string EmailSmtpFromUser { get; set; }
        
        [DispId(16)]
        string EmailSmtpServerName { get; set; }
        
        [DispId(17)]
        string EmailSmtpUserId { get; set; }
        
        [DispId(18)]
        string EmailSmtpPassword { get; set; }
    }
}
