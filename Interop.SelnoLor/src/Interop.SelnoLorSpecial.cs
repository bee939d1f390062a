/*
 * Declares managed views of COM types so .NET code can reach an unmanaged configuration-data
 * component through runtime callable wrappers. None of the types has a method body, so each call
 * goes to the COM object. IRenvoraConfigDataMng is a dual interface: its calls take connection
 * indexes, BSTR text and flags, and they return booleans, affected-row counts, IDispatch recordset
 * objects or SAFEARRAYs of descriptor records. LRCtxDescriptClass and LRDescriptClass are
 * creatable coclasses that expose index-keyed Timestamp, Flag and Value data, plus ID on the
 * first, next to DynAlloc and DynFree. IRenvoraDBMngEvents and four delegates describe
 * notifications, and the delegate signatures mirror the event methods one for one. The GUIDs,
 * DispIds and member order bind to an existing type library, so editing any of them breaks the
 * link to the component.
 */
namespace SelnoLor {
    using System;
    
    
    /// <summary>
    /// ComImport with this GUID makes a cast of a wrapper to this interface issue QueryInterface
    /// for that IID. TypeLibType 4160 is 0x1040, the FDual and FDispatchable flags. With no
    /// InterfaceType attribute the runtime treats the interface as dual: early-bound calls go
    /// through the vtable in declaration order, and late-bound calls go by DispId. No member has
    /// PreserveSig, so a failing HRESULT is thrown as an exception, while the bool return carries
    /// the method's own success result. bool parameters and returns cross as VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("F126CD2A-935D-4ABA-A32B-8A6E1A320A0B")]
    public interface IRenvoraConfigDataMng {
        
        /// <summary>
        /// The three strings cross as BSTRs, so a null C# string arrives as a null BSTR rather than
        /// an empty one; the component decides what that means. Parameter names are not part of the
        /// COM contract, only position and type, so bLogFile here and bLogFlag elsewhere bind the
        /// same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool CreateDB([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDBName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);
        
        /// <summary>
        /// This is the only member of the interface that returns its result as an int and the only
        /// one with an out string. The component allocates the description BSTR, and the marshaler
        /// copies it into a managed string and frees it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GetConfigLastError([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrErrorDescription);
        
        /// <summary>
        /// This method and OpenConnection are the two members that write an int through an out
        /// parameter named as a connection index, and most later members take an int
        /// ConnectionIndex. The out int crosses as a pointer to a 4-byte value that the callee
        /// fills, and C# does not require the caller to initialize it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool OpenAccessConnection(out int nIndexConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filemdb, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string dbPassword, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);
        
        /// <summary>
        /// Same shape as OpenAccessConnection, but it takes a server and a database name in place
        /// of a file path and a password.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool OpenConnection(out int nIndexConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDatabaseName, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);
        
        /// <summary>
        /// Takes an index and a flag and returns only a bool. Both ints are by value, so an unknown
        /// index is the component's to reject; no marshaling check applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool CloseConnection([System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);
        
        /// <summary>
        /// Takes no connection index, only the logging flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool CloseAllConnections([System.Runtime.InteropServices.InAttribute()] bool bLogFile);
        
        /// <summary>
        /// The out object marked IDispatch comes back wrapped in a runtime callable wrapper. The
        /// unmanaged recordset stays referenced until that wrapper is released, either by
        /// Marshal.ReleaseComObject or when the wrapper is finalized. The table name is sent as
        /// given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool ReadAllTable([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TabNanme, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag);
        
        /// <summary>
        /// Begins a run of getters, through GetResourceType, that share one parameter list: out
        /// recordset, int ID, int ConnectionIndex, bLogFlag, bReadOnly. Because ID and
        /// ConnectionIndex are adjacent ints, swapping them compiles and crosses unnoticed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool GetNetwork([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same parameter list as GetNetwork; it differs only in DispId 9 and the name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool GetPhysInstrument([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same getter shape, at DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool GetInstrumentDict([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same getter shape, at DispId 11.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool GetPhysResource([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same getter shape, at DispId 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool GetVirtualResource([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same getter shape, at DispId 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool GetVirtualInstrument([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Same getter shape, at DispId 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool GetVirtualInstrumentCateg([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// A Lang variant: it takes two int keys, ID_Country then ID_Voice, before the connection
        /// index, instead of a single ID. GetAlarmCodesLang, GetResourceDataTypeLang and
        /// GetResourceTypeLang use the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool GetVirtualInstrumentClassesLang([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID_Country, [System.Runtime.InteropServices.InAttribute()] int ID_Voice, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Single-ID getter shape, at DispId 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool GetVirtualInstrumentClass([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Two-key Lang shape, at DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool GetAlarmCodesLang([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID_Country, [System.Runtime.InteropServices.InAttribute()] int ID_Voice, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Single-ID getter shape, at DispId 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool GetAlarmCode([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Last single-ID getter in the run, at DispId 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool GetResourceType([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Takes three int keys, ResTypeCode, DataTypeCode and DataValue, ahead of ConnectionIndex,
        /// which makes four adjacent ints. Marshaling is positional, so the argument order must
        /// match this declaration exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool GetResourceDataTypeTable([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ResTypeCode, [System.Runtime.InteropServices.InAttribute()] int DataTypeCode, [System.Runtime.InteropServices.InAttribute()] int DataValue, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Two-key Lang shape, at DispId 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool GetResourceDataTypeLang([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID_Country, [System.Runtime.InteropServices.InAttribute()] int ID_Voice, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Two-key Lang shape, at DispId 22.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool GetResourceTypeLang([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] int ID_Country, [System.Runtime.InteropServices.InAttribute()] int ID_Voice, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bReadOnly);

        /// <summary>
        /// Takes free SQL text as a BSTR. Unlike the ReadWrite form at DispId 24 it has no
        /// bForceExecute, and unlike the typed getters it has no bReadOnly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool SelectSQL_ReadRecordset([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag);

        /// <summary>
        /// Same as SelectSQL_ReadRecordset plus a trailing bForceExecute flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool SelectSQL_ReadWriteRecordset([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bForceExecute);

        /// <summary>
        /// Returns an affected-record count through the out int and no recordset. The count is set
        /// by the component and is not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool ExecuteSQLOnly(out int AffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bForceExecute);

        /// <summary>
        /// Its parameter types match ExecuteSQLOnly exactly, so a call site can switch between the
        /// two without other changes. Whatever sets them apart happens on the component side,
        /// reached through DispId 26 instead of 25.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool FreeExecuteSQLOnly(out int lAffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bForceExecute);

        /// <summary>
        /// Same parameter types again, reached through DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool FreeExecuteSQLOnlyNoTransaction(out int lAffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] bool bForceExecute);

        /// <summary>
        /// pParams is marshaled as IDispatch, so the object passed must be exposable through
        /// IDispatch. A wrapper from another COM call passes its own interface, and a managed
        /// object is exposed through a COM callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        bool ExecuteSPOnly(out int lAffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParams, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSPName, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag);

        /// <summary>
        /// Same as ExecuteSPOnly with an extra int lQueryTimeout placed last, after bLogFlag; the
        /// timeout's unit is set by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool ExecuteSPOnlyNoTransaction(out int lAffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParams, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSPName, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag, [System.Runtime.InteropServices.InAttribute()] int lQueryTimeout);

        /// <summary>
        /// Combines both results: two out parameters, the recordset first and then the count, come
        /// before the inputs. Both must be supplied as out arguments even when only one is used.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool ExecuteSP([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, out int lAffectedRec, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParams, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSPName, [System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] bool bLogFlag);

        /// <summary>
        /// The ref System.Array crosses as a SAFEARRAY of VT_RECORD elements whose layout is
        /// DB_ReducedInstrumentDescriptor. Because it is ref, the component may return a different
        /// array, and the caller's variable is updated. saveContext lacks InAttribute, which
        /// changes nothing for a by-value bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool SaveVirtualPhysConfig([System.Runtime.InteropServices.InAttribute()] int ConnectionIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_ReducedInstrumentDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] ref System.Array pInSelectedInstruments, bool saveContext);

        /// <summary>
        /// Takes no connection index: a server name, a database name and a flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool ChangeODBCConfigServer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrRemoteServer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDBName, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);

        /// <summary>
        /// Pairs three ref input arrays with three out arrays of the same record types, in the same
        /// order: network, instrument, resource. Each input must be an array of the named
        /// descriptor struct, and the out arrays are created by the component and handed back as
        /// new managed arrays.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        bool CheckNewPhysConf([System.Runtime.InteropServices.InAttribute()] int nConnectionIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_NetworkDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] ref System.Array pInNetDescList, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_InstrumentDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] ref System.Array pInInstDescList, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_ResourceDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] ref System.Array pInResDescList, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_NetworkDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] out System.Array pOutNetDescList, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_InstrumentDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] out System.Array pOutInstDescList, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArrayUserDefinedSubType=typeof(DB_ResourceDescriptor), SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)] out System.Array pOutResDescList);

        /// <summary>
        /// Same parameter list as CreateDB; only DispId 34 and the name tell them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool CreateTwinDB([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDBName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath, [System.Runtime.InteropServices.InAttribute()] bool bLogFile);
    }
    

    
    /// <summary>
    /// For a ComImport class with this GUID, new LRCtxDescriptClass() asks COM to create the
    /// coclass with that CLSID and returns a wrapper. TypeLibType 2 is FCanCreate.
    /// ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through ILRCtxDescript and LRCtxDescript.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("7CD5A71D-682D-4CE8-9CC4-D6260131D6F9")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LRCtxDescriptClass : ILRCtxDescript, LRCtxDescript {
        
        /// <summary>
        /// extern with InternalCall means there is no managed body; the runtime forwards the call
        /// to the COM object. The int result comes from the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int DynAlloc();
        
        /// <summary>
        /// Takes no arguments and returns an int, like DynAlloc, at DispId 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int DynFree();
        
        /// <summary>
        /// get_ID and set_ID share DispId 5 and carry SpecialName, so a late-bound caller sees one
        /// indexed property ID with a get and a put. The index is passed as given, and any range
        /// check happens in the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int get_ID([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Following the property-put convention, the value pVal comes after the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void set_ID([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int pVal);
        
        /// <summary>
        /// The float crosses as a 4-byte real, so values keep only single precision in both
        /// directions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern float get_Value([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Value at DispId 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void set_Value([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] float pVal);
        
        /// <summary>
        /// DateTime marshals as an OLE Automation DATE, a double counting days, so DateTime.Kind is
        /// not carried; a value read back has Kind Unspecified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern System.DateTime get_Timestamp([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Timestamp; the same DATE conversion applies on the way in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void set_Timestamp([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] System.DateTime pVal);
        
        /// <summary>
        /// Flag is a plain int per index at DispId 8, and its bit meaning is set by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int get_Flag([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void set_Flag([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int pVal);
    }
    
    /// <summary>
    /// TypeLibType 4352 is 0x1100, FDispatchable and FOleAutomation, without FDual. The four void
    /// methods pair one for one, by name and parameter list, with the delegates declared after this
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4352)))]
    [System.Runtime.InteropServices.GuidAttribute("A5C6F419-509C-4DCD-B929-C3F1074C89D7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRenvoraDBMngEvents {
        
        /// <summary>
        /// Takes no arguments; its delegate is IRenvoraDBMngEvents_NewDBCreatedEventHandler.
        /// </summary>
        void NewDBCreated();
        
        /// <summary>
        /// Takes no arguments; it mirrors IRenvoraDBMngEvents_BeginNewDBCreationEventHandler.
        /// </summary>
        void BeginNewDBCreation();
        
        /// <summary>
        /// The only event with a payload: a DBMNG_ERRORS value, which crosses as the enum's
        /// underlying integer.
        /// </summary>
        void NotifyAsyncError([System.Runtime.InteropServices.InAttribute()] DBMNG_ERRORS ErrorID);
        
        /// <summary>
        /// Takes no arguments, like the creation events.
        /// </summary>
        void NotifyBcpCompletion();
    }
    

    
    /// <summary>
    /// These delegates are ComVisible(false) because they exist only for managed subscribers. Each
    /// signature must match its event method on IRenvoraDBMngEvents exactly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IRenvoraDBMngEvents_NewDBCreatedEventHandler();
    

    
    /// <summary>
    /// Matches BeginNewDBCreation: no parameters and no return value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IRenvoraDBMngEvents_BeginNewDBCreationEventHandler();
    

    
    /// <summary>
    /// Carries the same DBMNG_ERRORS parameter as NotifyAsyncError, with InAttribute as on the
    /// interface method.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IRenvoraDBMngEvents_NotifyAsyncErrorEventHandler([System.Runtime.InteropServices.InAttribute()] DBMNG_ERRORS ErrorID);
    

    
    /// <summary>
    /// Matches NotifyBcpCompletion: no parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IRenvoraDBMngEvents_NotifyBcpCompletionEventHandler();
    
    /// <summary>
    /// Same coclass shape as LRCtxDescriptClass, but it has no ID property, and Timestamp, Flag and
    /// Value sit at DispIds 6, 7 and 8 rather than 7, 8 and 6. Late-bound code that caches DispIds
    /// by number cannot reuse them between the two classes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("3EFA3F5B-F7CF-415B-8B8C-15C17C6F9483")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LRDescriptClass : ILRDescript, LRDescript {
        
        /// <summary>
        /// No managed body; the call is forwarded to the COM object at DispId 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int DynAlloc();
        
        /// <summary>
        /// Forwarded at DispId 2, returning the component's int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int DynFree();
        
        /// <summary>
        /// Timestamp here is at DispId 6, and both accessors share it to form one indexed property.
        /// DATE conversion drops DateTime.Kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern System.DateTime get_Timestamp([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Timestamp; the value follows the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void set_Timestamp([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] System.DateTime pVal);
        
        /// <summary>
        /// Flag here is at DispId 7; it is a plain int per index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int get_Flag([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Flag at DispId 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void set_Flag([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] int pVal);
        
        /// <summary>
        /// Value here is at DispId 8; the float crosses as a 4-byte real.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern float get_Value([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of Value, the last accessor pair, at DispId 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void set_Value([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] float pVal);
    }
}
