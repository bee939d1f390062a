/*
 * Declares the COM interop contract of a data acquisition server: status enums, record structs
 * marshaled by value, an IDispatch event interface, and the IMSA interface with the creatable
 * class that implements it. A caller gets an integer connection handle from one of the
 * Create*Connection methods. It passes that handle to the start, state, download and command
 * methods, and finally to CloseConnection and RemoveConnection. Fifteen of the twenty-seven IMSA
 * methods report status as an MSA_RETURN_CODE value. The rest return a count, a state or nothing.
 * Struct field order, packing and DispIds are the binary contract with the native server, so none
 * of them may be reordered or renumbered.
 */
using System;
using System.Runtime.InteropServices;

namespace DAMSERVERLib
{
    /// <summary>
    /// Tipo de estado da aquisição
    /// </summary>
    public enum MSA_ACQUISITION_STATE
    {
        /// <summary>MSA_ACQUISITION_STATE_UNKNOW -> Desconhecido</summary>
        MSA_ACQUISITION_STATE_UNKNOW = 0,

        /// <summary>MSA_ACQUISITION_STATE_DISABLED -> Aquisição desabilitada</summary>
        MSA_ACQUISITION_STATE_DISABLED = 1,

        /// <summary>MSA_ACQUISITION_STATE_ENABLED -> Aquisição habilitada</summary>
        MSA_ACQUISITION_STATE_ENABLED = 2,

        /// <summary>MSA_ACQUISITION_STATE_STANDBY -> Modo standby</summary>
        MSA_ACQUISITION_STATE_STANDBY = 3,

        /// <summary>MSA_ACQUISITION_STATE_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_ACQUISITION_STATE_NUM_OF = 4,
    }
    
    /// <summary>
    /// Tipo de resultado da tentativa de conexão
    /// </summary>
    public enum MSA_CONNECTION_RESULT
    {
        /// <summary>MSA_CONNECTION_RESULT_COMPLETED_OK -> Tentativa completada com sucesso</summary>
        MSA_CONNECTION_RESULT_COMPLETED_OK = 0,

        /// <summary>MSA_CONNECTION_RESULT_COMPLETED_KO -> Tentativa completada com falha</summary>
        MSA_CONNECTION_RESULT_COMPLETED_KO = 1,

        /// <summary>MSA_CONNECTION_RESULT_NOT_FOUND -> Não encontrado</summary>
        MSA_CONNECTION_RESULT_NOT_FOUND = 2,

        /// <summary>MSA_CONNECTION_RESULT_LOGIN_ERROR -> Falha no login</summary>
        MSA_CONNECTION_RESULT_LOGIN_ERROR = 3,

        /// <summary>MSA_CONNECTION_RESULT_FREE -> Linha liberada</summary>
        MSA_CONNECTION_RESULT_FREE = 4,

        /// <summary>MSA_CONNECTION_RESULT_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_CONNECTION_RESULT_NUM_OF = 5,
    }
    
    /// <summary>
    /// Tipo de estados da conexão
    /// </summary>
    public enum MSA_CONNECTION_STATE
    {
        /// <summary>MSA_CONNECTION_STATE_ACTIVE -> Conexão ativa</summary>
        MSA_CONNECTION_STATE_ACTIVE = 0,

        /// <summary>MSA_CONNECTION_STATE_WAITING -> Aguardando</summary>
        MSA_CONNECTION_STATE_WAITING = 1,

        /// <summary>MSA_CONNECTION_STATE_STOP -> Desconectado</summary>
        MSA_CONNECTION_STATE_STOP = 2,

        /// <summary>MSA_CONNECTION_STATE_UNKNOW -> Desconhecido</summary>
        MSA_CONNECTION_STATE_UNKNOW = 3,

        /// <summary>MSA_CONNECTION_STATE_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_CONNECTION_STATE_NUM_OF = 4,
    }
    
    /// <summary>
    /// Tipo de código de finalização da operação em host
    /// </summary>
    public enum MSA_HOST_END_CODE
    {
        /// <summary>MSA_HOST_END_CODE_UNKNOW -> Desconhecido</summary>
        MSA_HOST_END_CODE_UNKNOW = 0,

        /// <summary>MSA_HOST_END_CODE_USER_ABORT -> Abortado pelo usuário</summary>
        MSA_HOST_END_CODE_USER_ABORT = 1,

        /// <summary>MSA_HOST_END_CODE_FAIL -> falha na operação</summary>
        MSA_HOST_END_CODE_FAIL = 2,

        /// <summary>MSA_HOST_END_CODE_NO_DATA -> dados indisponíveis</summary>
        MSA_HOST_END_CODE_NO_DATA = 3,

        /// <summary>MSA_HOST_END_CODE_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_HOST_END_CODE_NUM_OF = 4,
    }
    
    /// <summary>
    /// Tipo do estado do processamento em host
    /// </summary>
    public enum MSA_HOST_STATE
    {
        /// <summary>MSA_HOST_STATE_UNKNOW -> DESCONHECIDO</summary>
        MSA_HOST_STATE_UNKNOW = 0,

        /// <summary>MSA_HOST_STATE_RUNNING -> EM EXECUÇÃO</summary>
        MSA_HOST_STATE_RUNNING = 1,

        /// <summary>MSA_HOST_STATE_FAIL -> FALHA</summary>
        MSA_HOST_STATE_FAIL = 2,

        /// <summary>MSA_HOST_STATE_CONNECTING -> CONECTANDO</summary>
        MSA_HOST_STATE_CONNECTING = 3,

        /// <summary>MSA_HOST_STATE_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_HOST_STATE_NUM_OF = 4,
    }
    
    /// <summary>
    /// Tipo de código de retorno
    /// </summary>
    public enum MSA_RETURN_CODE
    {
        /// <summary>MSA_RETURN_CODE_OK -> Comando completado com sucesso</summary>
        MSA_RETURN_CODE_OK = 0,

        /// <summary>MSA_RETURN_CODE_ERROR -> Comando finalizado com erro</summary>
        MSA_RETURN_CODE_ERROR = 1,

        /// <summary>MSA_RETURN_CODE_INVALID_HANDLE -> Handle inválido</summary>
        MSA_RETURN_CODE_INVALID_HANDLE = 2,

        /// <summary>MSA_RETURN_CODE_INVALID_DEVICE -> Dispositivo inválido</summary>
        MSA_RETURN_CODE_INVALID_DEVICE = 3,

        /// <summary>MSA_RETURN_CODE_NUM_OF -> Número de elementos do enumerador</summary>
        MSA_RETURN_CODE_NUM_OF = 4,
    }
    
    /// <summary>
    /// Sequential layout with Pack = 4 fixes each field's offset in declaration order. The Guid
    /// gives the record type its identity, which the VT_RECORD safe array in EvAcquiredResources
    /// needs to map native elements onto this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42CD-6992-4081-B785-317FECB12C6A")]
    public struct UDTAcquiredResource
    {
        public int net_address;
        public int sub_address;
        /// <summary>
        /// The width of this field is the underlying size of DAM_RESOURCE_TYPE, so changing that
        /// enum's base type shifts every later offset.
        /// </summary>
        public DAM_RESOURCE_TYPE type;
        public int index;
        public int id;
        /// <summary>
        /// Single precision, four bytes, so only about seven significant digits survive the trip.
        /// </summary>
        public float value;
        public int nolink;
        public int timestamp;
    }
    
    /// <summary>
    /// The BSTR field is held as a pointer inside the native record, so the struct's size and
    /// offsets depend on process bitness.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42D6-6992-4081-B785-317FECB12C6A")]
    public struct UDTConnectionResult
    {
        public MSA_CONNECTION_RESULT enResult;
        [MarshalAs(UnmanagedType.BStr)]
        public string szProfile;
        public int dwCode;
    }
    
    /// <summary>
    /// Pack = 8 keeps the two DateTime fields on 8-byte boundaries; they marshal as 8-byte OLE DATE
    /// values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("BE0A42D7-6992-4081-B785-317FECB12C6A")]
    public struct UDTDownloadableDataInterval
    {
        /// <summary>
        /// OLE DATE carries no time zone, so DateTime.Kind is not preserved across the call.
        /// </summary>
        public DateTime start;
        public DateTime stop;
        public int free_days;
        public int max_days;
    }
    
    /// <summary>
    /// Shares the family, version, device code and pch fields with UDTTargetModel. Here address
    /// comes first and there it comes last, and this record adds a software date, so the two cannot
    /// be copied into each other by memory layout; convert them field by field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42CF-6992-4081-B785-317FECB12C6A")]
    public struct UDTInstrumentInfo
    {
        public int address;
        public int family_msb;
        public int family_lsb;
        public int version_msb;
        public int version_lsb;
        /// <summary>
        /// The date is held as three separate ints, and nothing here checks that they form a valid
        /// calendar date.
        /// </summary>
        public int software_day;
        public int software_month;
        public int software_year;
        public int device_code_msb;
        public int device_code_lsb;
        public int pch_msb;
        public int pch_lsb;
    }
    
    /// <summary>
    /// Comes back as the element type of the VT_RECORD safe array filled by GetModems.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42D5-6992-4081-B785-317FECB12C6A")]
    public struct UDTMdmDeviceInfo
    {
        public int dwDeviceID;
        /// <summary>
        /// Both strings are BSTR pointers in the native record; a null string marshals as a null
        /// BSTR.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szDeviceName;
        [MarshalAs(UnmanagedType.BStr)]
        public string szPort;
    }
    
    /// <summary>
    /// Pack = 8 because the three object fields marshal as VARIANTs, which contain 8-byte members
    /// and need 8-byte alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("BE0A42D3-6992-4081-B785-317FECB12C6A")]
    public struct UDTParamInfo
    {
        public int id;
        [MarshalAs(UnmanagedType.BStr)]
        public string tag;
        public DAM_TYPE type;
        /// <summary>
        /// Each limit is a DAM_VAL kind, a VARIANT value and a BSTR tag in that order, and the same
        /// triple repeats for the maximum. Keep them adjacent and in this order.
        /// </summary>
        public DAM_VAL min_type;
        /// <summary>
        /// An object marked UnmanagedType.Struct marshals as a VARIANT, so any boxed value the
        /// marshaler can convert fits here. A null reference goes across as an empty VARIANT.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public object min_val;
        [MarshalAs(UnmanagedType.BStr)]
        public string min_tag;
        public DAM_VAL max_type;
        [MarshalAs(UnmanagedType.Struct)]
        public object max_val;
        [MarshalAs(UnmanagedType.BStr)]
        public string max_tag;
        /// <summary>
        /// The default value uses the same VARIANT marshaling as min_val and max_val.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public object default_val;
        public DAM_UM um;
        public int dec_point_pos;
        public int write_enable;
    }
    
    /// <summary>
    /// All seven fields are BSTR pointers. GetProfile passes this struct [In, Out], so the server's
    /// strings are copied back into the caller's copy. AddProfile passes it [In] only, so nothing
    /// the server changes flows back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42D4-6992-4081-B785-317FECB12C6A")]
    public struct UDTProfileInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string name;
        [MarshalAs(UnmanagedType.BStr)]
        public string client_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string client_password;
        [MarshalAs(UnmanagedType.BStr)]
        public string host_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string host_password;
        [MarshalAs(UnmanagedType.BStr)]
        public string address;
        [MarshalAs(UnmanagedType.BStr)]
        public string path;
    }
    
    /// <summary>
    /// Holds 21 sequential fields. Adding, removing or reordering any of them, including the
    /// numbered ts_ fields, moves the offset of everything after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42D1-6992-4081-B785-317FECB12C6A")]
    public struct UDTProtectionInfo
    {
        public int is_valid;
        /// <summary>
        /// The width of this field is the underlying size of DAM_INTERFACE_TYPE, as with the other
        /// enum fields.
        /// </summary>
        public DAM_INTERFACE_TYPE interface_type;
        public int max_networks;
        public int ts_01;
        public int max_instruments;
        public int is_demo_mode;
        public int has_async_read;
        public int has_global_command;
        public int ts_02;
        public int ts_03;
        public int parameter_read_level;
        public int parameter_write_level;
        public int ts_04;
        public int ts_05;
        public int ts_06;
        public int ts_07;
        public int ts_08;
        public int ts_09;
        public int ts_10;
        public int ts_11;
        public int ts_12;
    }
    
    /// <summary>
    /// Unlike UDTAcquiredResource, which splits the address into net_address and sub_address, this
    /// record has a single address and carries sample_time instead of value and timestamp.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42CE-6992-4081-B785-317FECB12C6A")]
    public struct UDTResourceDefinition
    {
        public int address;
        public DAM_RESOURCE_TYPE type;
        public int index;
        public int id;
        public int sample_time;
    }
    
    /// <summary>
    /// The same fields as the model part of UDTInstrumentInfo, but with address last; see the note
    /// there before copying between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [Guid("BE0A42D2-6992-4081-B785-317FECB12C6A")]
    public struct UDTTargetModel
    {
        public int family_msb;
        public int family_lsb;
        public int version_msb;
        public int version_lsb;
        public int device_code_msb;
        public int device_code_lsb;
        public int pch_msb;
        public int pch_lsb;
        public int address;
    }
    
    /// <summary>
    /// Callbacks arrive through IDispatch::Invoke, so the source matches a sink to each method by
    /// DispId, not by name or member order. Renumbering a DispId breaks the routing of that
    /// callback.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D447F367-7436-4A15-B29B-1ED93395D941")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IDAMEvents
    {
        [DispId(1)]
        void EvLinkLost(int handle);
        
        /// <summary>
        /// The instrument record is passed by reference; lDisabled is an int, not a bool.
        /// </summary>
        [DispId(2)]
        void EvNetworkInterfaceFound(int handle, ref UDTInstrumentInfo info, int lDisabled);
        
        [DispId(3)]
        void EvSearchNetworkInterfaceEnd(int handle);
        
        [DispId(4)]
        void EvInstrument(int handle, ref UDTInstrumentInfo info);
        
        [DispId(5)]
        void EvScanInstrumentsEnd(int handle);
        
        /// <summary>
        /// Pe01 receives a SAFEARRAY with no declared element type, so a sink has to check the
        /// Array's runtime element type before reading it.
        /// </summary>
        [DispId(6)]
        void Pe01(int handle, byte address, ref Array dispbuffer);
        
        /// <summary>
        /// Carries the same handle, byte address and DAM_NETWORK_COMMAND parameters that
        /// IMSA.NetworkCommand takes, plus an int error code.
        /// </summary>
        [DispId(7)]
        void EvNetworkCommandFailure(int handle, byte address, DAM_NETWORK_COMMAND cmd, int error);
        
        /// <summary>
        /// SafeArrayUserDefinedSubType makes the VT_RECORD elements unmarshal as
        /// UDTAcquiredResource values.
        /// </summary>
        [DispId(8)]
        void EvAcquiredResources(int handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTAcquiredResource))] ref Array acqres);
        
        /// <summary>
        /// This is the only event without a handle parameter, so it cannot be tied to a particular
        /// connection.
        /// </summary>
        [DispId(9)]
        void EvDemoTimeout();
    }
    
    /// <summary>
    /// Without an InterfaceType attribute the runtime treats this interface as dual and binds calls
    /// through the vtable in declaration order. Methods must keep their order here as well as their
    /// DispIds.
    /// </summary>
    [ComImport]
    [Guid("5A973B7D-EEF4-4C42-815F-32B2A77F38F5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IMSA
    {
        /// <summary>
        /// RemoveProfile identifies a profile by its BSTR name, whereas GetProfile takes an int
        /// index.
        /// </summary>
        [DispId(1)]
        MSA_RETURN_CODE RemoveProfile([In] int handle, [In, MarshalAs(UnmanagedType.BStr)] string profilename);
        
        /// <summary>
        /// Returns void, so the caller gets no status from this call.
        /// </summary>
        [DispId(2)]
        void RemoveAllProfiles([In] int handle);
        
        [DispId(3)]
        MSA_RETURN_CODE AddProfile([In] int handle, [In] ref UDTProfileInfo profile);
        
        /// <summary>
        /// Returns the count as a plain int rather than an MSA_RETURN_CODE.
        /// </summary>
        [DispId(4)]
        int NumberOfProfiles([In] int handle);
        
        [DispId(5)]
        MSA_RETURN_CODE GetProfile([In] int handle, [In] int index, [In, Out] ref UDTProfileInfo profile);
        
        /// <summary>
        /// Returns an int and an untyped Array. No SafeArray subtype is given, so the element type
        /// is whatever the server supplies and must be checked at runtime.
        /// </summary>
        [DispId(6)]
        int GetSerialInterface(out Array list);
        
        [DispId(7)]
        int GetAvailableSerialInterfaces(out Array list);
        
        /// <summary>
        /// Unlike the serial interface lists, this array is typed, with UDTMdmDeviceInfo records as
        /// its elements.
        /// </summary>
        [DispId(8)]
        int GetModems([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTMdmDeviceInfo))] out Array list);
        
        [DispId(9)]
        MSA_RETURN_CODE RemoveConnection([In] int handle);
        
        [DispId(10)]
        void RemoveAllConnections();
        
        /// <summary>
        /// The new handle comes back only through the out parameter. It is the value every later
        /// per-connection call takes.
        /// </summary>
        [DispId(11)]
        MSA_RETURN_CODE CreateDirectConnection([In] int port, out int handle);
        
        [DispId(12)]
        MSA_RETURN_CODE CreateDialUpConnection([In] int modemId, out int handle);
        
        /// <summary>
        /// Takes a modemId like CreateDialUpConnection, while CreateDirectConnection takes a port
        /// number instead.
        /// </summary>
        [DispId(13)]
        MSA_RETURN_CODE CreateHostConnection([In] int modemId, out int handle);
        
        [DispId(14)]
        MSA_RETURN_CODE StartDirectConnection([In] int handle);
        
        /// <summary>
        /// The dial-up address travels as a BSTR.
        /// </summary>
        [DispId(15)]
        MSA_RETURN_CODE StartDialUpConnection([In] int handle, [In, MarshalAs(UnmanagedType.BStr)] string address);
        
        [DispId(16)]
        MSA_RETURN_CODE StartHostMode([In] int handle);
        
        /// <summary>
        /// The state comes back as a separate out value; the return code only tells whether the
        /// query itself completed.
        /// </summary>
        [DispId(17)]
        MSA_RETURN_CODE QueryConnectionState([In] int handle, out MSA_CONNECTION_STATE state);
        
        [DispId(18)]
        MSA_RETURN_CODE CloseConnection([In] int handle);
        
        /// <summary>
        /// Fills a VT_RECORD safe array of UDTInstrumentInfo elements for the given connection.
        /// </summary>
        [DispId(19)]
        MSA_RETURN_CODE GetConfiguration([In] int handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTInstrumentInfo))] out Array info);
        
        /// <summary>
        /// Returns the state enum itself rather than an MSA_RETURN_CODE.
        /// </summary>
        [DispId(20)]
        MSA_ACQUISITION_STATE AcquisitionState([In] int handle);
        
        /// <summary>
        /// from and to marshal as OLE DATE values, so DateTime.Kind is dropped.
        /// </summary>
        [DispId(21)]
        MSA_RETURN_CODE ExplicitDownLoad([In] int handle, [In] DateTime from, [In] DateTime to);
        
        [DispId(22)]
        MSA_RETURN_CODE AbortDownLoad([In] int handle);
        
        /// <summary>
        /// On a COM method a bool parameter marshals as VARIANT_BOOL by default.
        /// </summary>
        [DispId(23)]
        void InteractiveMode([In] int handle, [In] bool Val);
        
        /// <summary>
        /// address is a single byte, limiting it to 0 through 255, while the instrument records
        /// store address as an int.
        /// </summary>
        [DispId(24)]
        void NetworkCommand([In] int handle, [In] byte address, [In] DAM_NETWORK_COMMAND cmd, [In] int mode);
        
        [DispId(25)]
        void SetRvdMode([In] int handle, [In] byte address, [In] int start, [In] int interval);
        
        [DispId(26)]
        void PressButton([In] int handle, [In] byte address, [In] int button, [In] int press);
        
        /// <summary>
        /// Returns the interval as an out struct whose DateTime fields marshal as OLE DATE under
        /// Pack = 8 layout.
        /// </summary>
        [DispId(27)]
        MSA_RETURN_CODE GetDownloadableInterval([In] int handle, out UDTDownloadableDataInterval datainterval);
    }
    
    [ComImport]
    [Guid("ECC063FF-68AE-488B-A162-4C45F3457CD5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces(typeof(_IMSAEvents))]
    public partial class MSAClass : IMSA, MSA, _IMSAEvents_Event
    {
        /// <summary>
        /// Methods of a ComImport class are extern and have no managed body; the runtime creates
        /// the COM object from the class Guid and forwards each call to the native implementation.
        /// Every signature, marshaling attribute and DispId here must stay identical to its IMSA
        /// counterpart.
        /// </summary>
        [DispId(1)]
        public virtual extern MSA_RETURN_CODE RemoveProfile([In] int handle, [In, MarshalAs(UnmanagedType.BStr)] string profilename);
        
        [DispId(2)]
        public virtual extern void RemoveAllProfiles([In] int handle);
        
        [DispId(3)]
        public virtual extern MSA_RETURN_CODE AddProfile([In] int handle, [In] ref UDTProfileInfo profile);
        
        [DispId(4)]
        public virtual extern int NumberOfProfiles([In] int handle);
        
        [DispId(5)]
        public virtual extern MSA_RETURN_CODE GetProfile([In] int handle, [In] int index, [In, Out] ref UDTProfileInfo profile);
        
        [DispId(6)]
        public virtual extern int GetSerialInterface(out Array list);
        
        [DispId(7)]
        public virtual extern int GetAvailableSerialInterfaces(out Array list);
        
        /// <summary>
        /// The marshaling attributes repeat those on IMSA.GetModems; if they differ, the two call
        /// paths marshal the array differently.
        /// </summary>
        [DispId(8)]
        public virtual extern int GetModems([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTMdmDeviceInfo))] out Array list);
        
        [DispId(9)]
        public virtual extern MSA_RETURN_CODE RemoveConnection([In] int handle);
        
        /// <summary>
        /// Takes no handle and returns void, so it acts on every connection and reports no status.
        /// </summary>
        [DispId(10)]
        public virtual extern void RemoveAllConnections();
        
        [DispId(11)]
        public virtual extern MSA_RETURN_CODE CreateDirectConnection([In] int port, out int handle);
        
        [DispId(12)]
        public virtual extern MSA_RETURN_CODE CreateDialUpConnection([In] int modemId, out int handle);
        
        [DispId(13)]
        public virtual extern MSA_RETURN_CODE CreateHostConnection([In] int modemId, out int handle);
        
        [DispId(14)]
        public virtual extern MSA_RETURN_CODE StartDirectConnection([In] int handle);
        
        [DispId(15)]
        public virtual extern MSA_RETURN_CODE StartDialUpConnection([In] int handle, [In, MarshalAs(UnmanagedType.BStr)] string address);
        
        [DispId(16)]
        public virtual extern MSA_RETURN_CODE StartHostMode([In] int handle);
        
        [DispId(17)]
        public virtual extern MSA_RETURN_CODE QueryConnectionState([In] int handle, out MSA_CONNECTION_STATE state);
        
        [DispId(18)]
        public virtual extern MSA_RETURN_CODE CloseConnection([In] int handle);
        
        /// <summary>
        /// Keeps the same UDTInstrumentInfo record subtype as IMSA.GetConfiguration.
        /// </summary>
        [DispId(19)]
        public virtual extern MSA_RETURN_CODE GetConfiguration([In] int handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTInstrumentInfo))] out Array info);
        
        [DispId(20)]
        public virtual extern MSA_ACQUISITION_STATE AcquisitionState([In] int handle);
        
        [DispId(21)]
        public virtual extern MSA_RETURN_CODE ExplicitDownLoad([In] int handle, [In] DateTime from, [In] DateTime to);
        
        [DispId(22)]
        public virtual extern MSA_RETURN_CODE AbortDownLoad([In] int handle);
        
        [DispId(23)]
        public virtual extern void InteractiveMode([In] int handle, [In] bool Val);
        
        [DispId(24)]
        public virtual extern void NetworkCommand([In] int handle, [In] byte address, [In] DAM_NETWORK_COMMAND cmd, [In] int mode);
        
        [DispId(25)]
        public virtual extern void SetRvdMode([In] int handle, [In] byte address, [In] int start, [In] int interval);
        
        [DispId(26)]
        public virtual extern void PressButton([In] int handle, [In] byte address, [In] int button, [In] int press);
        
        /// <summary>
        /// The out struct carries the same Pack = 8 DateTime layout as the interface method it
        /// mirrors.
        /// </summary>
        [DispId(27)]
        public virtual extern MSA_RETURN_CODE GetDownloadableInterval([In] int handle, out UDTDownloadableDataInterval datainterval);
    }
}
