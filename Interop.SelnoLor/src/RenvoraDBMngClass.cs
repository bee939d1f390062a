/*
 * Declares the managed runtime-callable wrapper for a native COM component whose members cover
 * database creation and connections, configuration lookups, acquired-data chains, alarm and
 * notification records, and replication between servers. Every method is an extern stub. The
 * runtime supplies its body and forwards the call to the activated COM object, with arguments
 * converted by the marshaling attributes shown: strings as BSTRs, record sets as IDispatch
 * objects, VARIANT results as object, descriptor lists as SAFEARRAYs of records, and collections
 * and flash items as IUnknown pointers. All members but three return a bool. GetConfigLastError
 * and GetAcqLastError instead return an int and an out description string, and
 * AskBcpCompletionNotification returns nothing. The ComSourceInterfaces value is a
 * double-null-terminated list of source interface names, which is how IRenvoraDBMngEvents_Event
 * can expose the component's outgoing calls as .NET events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SQLDMO;

namespace SelnoLor
{
    /// <summary>
    /// Runtime-callable wrapper for a COM coclass. The GUID must match the CLSID registered for the
    /// native component, because `new RenvoraDBMngClass()` activates that CLSID. Calls into it are
    /// routed through the interfaces listed here, not through this declaration's member order.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach members only
    /// through those interfaces.
    /// </summary>
    [ComImport]
    [Guid("5788D37C-13EE-4586-A7AC-6710DA004767")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SelnoLor.IRenvoraDBMngEvents\0\0")]
    public class RenvoraDBMngClass : IRenvoraConfigDataMng, RenvoraDBMng, IRenvoraDBMngEvents_Event, IAcquiredDataMng, ISynchronizeDBMng
    {
        /// <summary>
        /// This and the next 33 members carry DispIds 1 through 34, so late-bound IDispatch callers
        /// reach them by number. Renumbering one here breaks that lookup unless the component's
        /// type library changes the same way. The three strings are all BSTRs of the same type, so
        /// swapping the name, server and path arguments still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool CreateDB([In][MarshalAs(UnmanagedType.BStr)] string bstrDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In] bool bLogFile);

        /// <summary>
        /// Returns an int and writes a BSTR through the out parameter. A null BSTR from the
        /// component arrives as a null string, so the description may be null even when the int is
        /// set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int GetConfigLastError([MarshalAs(UnmanagedType.BStr)] out string bstrErrorDescription);

        /// <summary>
        /// The file path and password cross as BSTRs. The index written to nIndexConnection is the
        /// kind of int that the ConnectionIndex parameters of later calls, including
        /// CloseConnection, take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool OpenAccessConnection(out int nIndexConnection, [In][MarshalAs(UnmanagedType.BStr)] string filemdb, [In][MarshalAs(UnmanagedType.BStr)] string dbPassword, [In] bool bLogFile);

        /// <summary>
        /// Overloads the parameterless-index OpenConnection(bool) further down. The compiler picks
        /// between them by argument list, so dropping the out argument silently selects the other
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool OpenConnection(out int nIndexConnection, [In][MarshalAs(UnmanagedType.BStr)] string bstrServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrDatabaseName, [In] bool bLogFile);

        /// <summary>
        /// Pairs with CloseConnection(bool) below. This overload takes the index returned by one of
        /// the Open*Connection calls above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool CloseConnection([In] int ConnectionIndex, [In] bool bLogFile);

        /// <summary>
        /// Takes no index, unlike CloseConnection, and covers connections opened on this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool CloseAllConnections([In] bool bLogFile);

        /// <summary>
        /// The record set comes back as an IDispatch-marshaled object. Managed code receives a COM
        /// wrapper and must cast it or call it late-bound. The table name is passed in the oddly
        /// named TabNanme parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool ReadAllTable([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string TabNanme, [In] int ConnectionIndex, [In] bool bLogFlag);

        /// <summary>
        /// This and the Get* members through GetResourceType share one shape: an out IDispatch
        /// object, a numeric ID, a connection index, a log flag and a bReadOnly flag. Only the
        /// member chosen differs between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool GetNetwork([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool GetPhysInstrument([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool GetInstrumentDict([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool GetPhysResource([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool GetVirtualResource([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool GetVirtualInstrument([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern bool GetVirtualInstrumentCateg([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        /// <summary>
        /// The *Lang members take an ID_Country and an ID_Voice pair where the other Get* members
        /// take a single ID. The two ints are adjacent and of the same type, so their order is not
        /// checked by the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool GetVirtualInstrumentClassesLang([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID_Country, [In] int ID_Voice, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern bool GetVirtualInstrumentClass([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool GetAlarmCodesLang([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID_Country, [In] int ID_Voice, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool GetAlarmCode([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool GetResourceType([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        /// <summary>
        /// Takes three ints, ResTypeCode, DataTypeCode and DataValue, before the connection index.
        /// All four are ints, so argument order is the only guard.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool GetResourceDataTypeTable([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ResTypeCode, [In] int DataTypeCode, [In] int DataValue, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool GetResourceDataTypeLang([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID_Country, [In] int ID_Voice, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool GetResourceTypeLang([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In] int ID_Country, [In] int ID_Voice, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bReadOnly);

        /// <summary>
        /// The SQL command crosses as a BSTR with its text unchanged. Any quoting or parameter
        /// substitution must already be in the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool SelectSQL_ReadRecordset([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] int ConnectionIndex, [In] bool bLogFlag);

        /// <summary>
        /// Same as SelectSQL_ReadRecordset above plus a bForceExecute flag. The returned object is
        /// again an IDispatch wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool SelectSQL_ReadWriteRecordset([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bForceExecute);

        /// <summary>
        /// This and the two Free* members below have identical signatures. The marshaling is the
        /// same for all three, so the member chosen is the only difference a caller makes. The
        /// affected-record count is written through the out int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool ExecuteSQLOnly(out int AffectedRec, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bForceExecute);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool FreeExecuteSQLOnly(out int lAffectedRec, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bForceExecute);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool FreeExecuteSQLOnlyNoTransaction(out int lAffectedRec, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] int ConnectionIndex, [In] bool bLogFlag, [In] bool bForceExecute);

        /// <summary>
        /// The parameter object crosses as an IDispatch pointer and the procedure name as a BSTR.
        /// Only the affected count comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern bool ExecuteSPOnly(out int lAffectedRec, [In][MarshalAs(UnmanagedType.IDispatch)] object pParams, [In][MarshalAs(UnmanagedType.BStr)] string bstrSPName, [In] int ConnectionIndex, [In] bool bLogFlag);

        /// <summary>
        /// Differs from ExecuteSPOnly by an extra lQueryTimeout int placed after the log flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool ExecuteSPOnlyNoTransaction(out int lAffectedRec, [In][MarshalAs(UnmanagedType.IDispatch)] object pParams, [In][MarshalAs(UnmanagedType.BStr)] string bstrSPName, [In] int ConnectionIndex, [In] bool bLogFlag, [In] int lQueryTimeout);

        /// <summary>
        /// Returns both a record set and an affected count through out parameters. The other
        /// arguments are ordered like ExecuteSPOnly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern bool ExecuteSP([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, out int lAffectedRec, [In][MarshalAs(UnmanagedType.IDispatch)] object pParams, [In][MarshalAs(UnmanagedType.BStr)] string bstrSPName, [In] int ConnectionIndex, [In] bool bLogFlag);

        /// <summary>
        /// The array crosses as a SAFEARRAY of VT_RECORD elements typed
        /// DB_ReducedInstrumentDescriptor, so it must hold that struct type. For example,
        /// Array.CreateInstance(typeof(DB_ReducedInstrumentDescriptor), 2) crosses as a two-record
        /// SAFEARRAY. Because it is ref, the array the caller holds afterwards may be one the
        /// component replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern bool SaveVirtualPhysConfig([In] int ConnectionIndex, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_ReducedInstrumentDescriptor))] ref Array pInSelectedInstruments, bool saveContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool ChangeODBCConfigServer([In][MarshalAs(UnmanagedType.BStr)] string bstrRemoteServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrDBName, [In] bool bLogFile);

        /// <summary>
        /// Three ref input arrays and three out arrays, each a SAFEARRAY of records of the
        /// descriptor type named on it. The out arrays are created on the native side, so the
        /// caller passes no storage for them. Each array must use the matching descriptor type,
        /// network, instrument or resource, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern bool CheckNewPhysConf([In] int nConnectionIndex, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_NetworkDescriptor))] ref Array pInNetDescList, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_InstrumentDescriptor))] ref Array pInInstDescList, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_ResourceDescriptor))] ref Array pInResDescList, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_NetworkDescriptor))] out Array pOutNetDescList, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_InstrumentDescriptor))] out Array pOutInstDescList, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DB_ResourceDescriptor))] out Array pOutResDescList);

        /// <summary>
        /// Same parameter list and order as CreateDB at DispId 1, under DispId 34.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool CreateTwinDB([In][MarshalAs(UnmanagedType.BStr)] string bstrDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In] bool bLogFile);

        /// <summary>
        /// From here on the members carry no DispId. Like GetConfigLastError, this returns an int
        /// and an out BSTR that may arrive null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetAcqLastError([MarshalAs(UnmanagedType.BStr)] out string bstrErrorDescription);

        /// <summary>
        /// Takes five BSTRs before the log flag: chain name, chain server, config database name,
        /// config server and path. Adjacent strings swapped by mistake still compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CreateAquiredDataDBChain([In][MarshalAs(UnmanagedType.BStr)] string bstrChainName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServerDBChain, [In][MarshalAs(UnmanagedType.BStr)] string bstrConfigDbName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServerDBConfig, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CloseAcquiredDataDBChain([In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCurrentDBInChain([MarshalAs(UnmanagedType.BStr)] out string bstrDBName, [In] bool bLogFlag);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT. The managed type that
        /// arrives depends on the variant type the component sets, so callers must test it before
        /// casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAllDBsInChain([MarshalAs(UnmanagedType.Struct)] out object pDBNames, [In] bool bLogFlag);

        /// <summary>
        /// The DateTime arguments convert to OLE Automation DATE values, and wMask is a 16-bit
        /// value. The result again comes back as a VARIANT-marshaled object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDBFromTimeInterval([In] DateTime dStart, [In] DateTime dEnd, [In] short wMask, [MarshalAs(UnmanagedType.Struct)] out object pVarList, [In] bool bLogFlag);

        /// <summary>
        /// Overload with no index parameter, distinct from the indexed OpenConnection above. It
        /// pairs with CloseConnection(bool) below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OpenConnection([In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CloseConnection([In] bool bLogFlag);

        /// <summary>
        /// The alarm object crosses as an IUnknown pointer, and a numeric id comes back through
        /// lId_FlashAlarm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewFlashAlarms([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashAlarm, out int lId_FlashAlarm, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewFlashEvents([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashEvent, out int lId_FlashEvent, [In] bool bLogFlag);

        /// <summary>
        /// The Twin variants add a plantID int and a VirtInstName BSTR ahead of the out id.
        /// Otherwise they match NewFlashAlarms and NewFlashEvents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewTwinFlashAlarms([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashAlarm, [In] int plantID, [In][MarshalAs(UnmanagedType.BStr)] string VirtInstName, out int lId_FlashAlarm, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewTwinFlashEvents([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashEvent, [In] int plantID, [In][MarshalAs(UnmanagedType.BStr)] string VirtInstName, out int lId_FlashEvent, [In] bool bLogFlag);

        /// <summary>
        /// The notifications object is passed in as IUnknown only. Nothing is returned but the
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewNotifications([In][MarshalAs(UnmanagedType.IUnknown)] object pNotifications, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EditFlashAlarm([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashAlarm, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UpdateExecStatus([In] bool bIsAlarm, [In] int nFlashID, [In] int nExecStatus, [In] bool bLogFlag);

        /// <summary>
        /// Takes two independent flags before the log flag. Passing them in the wrong order still
        /// compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CloseFlashContext([In] bool bInFlashAlarms, [In] bool bInFlashEvents, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EditNotifications([In][MarshalAs(UnmanagedType.IUnknown)] object pNotifications, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetStatusOfPhysDestinations([In] int lId_PhysDest, [In] int nStatus, [In] bool bLogFlag);

        /// <summary>
        /// Mirror of SetStatusOfPhysDestinations above. Here the status comes back through the out
        /// int rather than being sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetStatusOfPhysDestinations([In] int lId_PhysDest, out int nStatus, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmClassesDictionaryInfo([In] int lAlarmClassID, out int bConfirmExpected, out int bStoreConfirmationDateTime, out int nConfirmationTimeout, out int bStoreInDB, [MarshalAs(UnmanagedType.BStr)] out string ActionCodesList, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEventCodeActionsList([In] int lEventCode, [MarshalAs(UnmanagedType.Struct)] out object ActionCodesList, [In] bool bLogFlag);

        /// <summary>
        /// Five out ints are filled from one router type id. All are ints, so the argument order at
        /// the call site is not checked by the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetRouterType([In] int lId_RouterType, out int nActionCode, out int lRetriesCount, out int lRetryTimeout, out int lUnavailableTimeout, out int lMaxPendingRequests, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmsTypeAndDescription([In] int lCode, [In] int nCountry, out int nType, [MarshalAs(UnmanagedType.BStr)] out string bstrDescription, [In] bool bLogFlag);

        /// <summary>
        /// The DateTime converts to an OLE Automation DATE. Four int inputs precede it and surround
        /// it, so their order matters, and the class id comes back through the out int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmClassID([In] int lRef_AlarmCode, [In] int nAlarmState, [In] DateTime date, [In] int lRef_IdVIClass, [In] int lPlantId, out int lRef_AlarmClassID, [In] bool bLogFlag);

        /// <summary>
        /// The enum parameter carries a ComAliasName recording its type-library alias. pResultsColl
        /// is in-only and there is no out parameter, so any results can reach the caller only
        /// through the collection object it passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetBulkOfPhysDestinations([In][ComAliasName("SelnoLor.DB_ACTION_CODES")] __MIDL___MIDL_itf_RenvoraSuiteDBMng_0000_0001 nActionCode, [In] int nIdLogDest, [In] DateTime tDate, [In][MarshalAs(UnmanagedType.IUnknown)] object pResultsColl, [In] bool bLogFlag);

        /// <summary>
        /// As with GetBulkOfPhysDestinations, results can come back only inside the IUnknown
        /// collection passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetBulkOfAlarms([In][MarshalAs(UnmanagedType.IUnknown)] object pResultsColl, [In] int lExecStatus, [In] bool bIsTwin, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetBulkOfNotifications([In][MarshalAs(UnmanagedType.IUnknown)] object pResultsColl, [In] int lRef_IdFlashAlarm, [In] bool bLogFlag);

        /// <summary>
        /// Unlike SelectSQL_ReadRecordset, this takes no connection index. The SQL string and log
        /// flag are all it receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GeneralRead([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FilterUpdatableRecords([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string SQLCommand, [In] bool bLogFlag, [In] bool bForceExecute);

        /// <summary>
        /// The table name is a BSTR, and a new IDispatch record-set object comes back through the
        /// out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CreateInsertableRecord([MarshalAs(UnmanagedType.IDispatch)] out object pRecset, [In][MarshalAs(UnmanagedType.BStr)] string bstrTableName, [In] bool bLogFlag);

        /// <summary>
        /// This and WriteInContextTables take no log flag, only the IUnknown collection to write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteInTemporaryHistoricalTables([In][MarshalAs(UnmanagedType.IUnknown)] object pResultsColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteInContextTables([In][MarshalAs(UnmanagedType.IUnknown)] object pCtxResultsColl);

        /// <summary>
        /// The chain names come back as a VARIANT-marshaled object, as with GetAllDBsInChain.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAllChains([MarshalAs(UnmanagedType.Struct)] out object pChainsNames, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetActiveChain([In][MarshalAs(UnmanagedType.BStr)] string bstrChainName, [In] bool bLogFlag);

        /// <summary>
        /// The string comes back through an out BSTR, which may arrive null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetLogicalDestinationPassword([In] int lIdLogDest, [MarshalAs(UnmanagedType.BStr)] out string bstrPassword, [In] bool bLogFlag);

        /// <summary>
        /// Takes three ints and no log flag. All are ints, so their order is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ServerConfig([In] int lGuarantiedTime, [In] int nAlarmsCtx, [In] int nEventsCtx);

        /// <summary>
        /// Table, field list, conditions and ordering are separate BSTRs passed unchanged, and the
        /// date range converts to DATE values. The result comes back as a VARIANT-marshaled object
        /// named array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SpecializedRead([MarshalAs(UnmanagedType.Struct)] out object array, [In][MarshalAs(UnmanagedType.BStr)] string bstrTableName, [In][MarshalAs(UnmanagedType.BStr)] string bstrFieldsSelection, [In][MarshalAs(UnmanagedType.BStr)] string bstrConditions, [In] DateTime StartDate, [In] DateTime EndDate, [In][MarshalAs(UnmanagedType.BStr)] string bstrOrderedBy, [In] bool bLogFlag);

        /// <summary>
        /// Unlike GetAcqLastError, this takes an ErrorID in and returns a bool, with the text in
        /// the out BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAcqAsyncErrorDescription([In] int ErrorID, [MarshalAs(UnmanagedType.BStr)] out string bstrErrorDescription);

        /// <summary>
        /// The only void member, so the call gives no success flag. The bool lacks [In], but a
        /// by-value bool is in-only regardless.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AskBcpCompletionNotification(bool bAsk);

        /// <summary>
        /// The string is passed by ref and marked [In][Out], so the name written back by the callee
        /// reaches the caller. GetConfigDBInChainForSync below is declared the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetConfigDBInChain([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bstrDBName, [In] bool bLogFlag);

        /// <summary>
        /// Same parameter shape as ChangeODBCConfigServer at DispId 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ChangeODBCAcquiredServer([In][MarshalAs(UnmanagedType.BStr)] string bstrRemoteServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrDBName, [In] bool bLogFile);

        /// <summary>
        /// Six BSTRs in a row before the log flag, so a swapped argument compiles silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WriteInRegistry([In][MarshalAs(UnmanagedType.BStr)] string bstrChainName, [In][MarshalAs(UnmanagedType.BStr)] string bstrChainDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServerDBChain, [In][MarshalAs(UnmanagedType.BStr)] string bstrConfigDbName, [In][MarshalAs(UnmanagedType.BStr)] string bstrServerDBConfig, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EditFlashAlarmForConfirmation([In][MarshalAs(UnmanagedType.IUnknown)] object pFlashAlarm, [In] bool bLogFlag);

        /// <summary>
        /// Server, user, password and distribution database names all cross as BSTRs.
        /// InitializeReplication, AddSubscriber and the Connect* members share this
        /// string-credentials shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool InitializeReplication([In][MarshalAs(UnmanagedType.BStr)] string ServerName, [In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string Password, [In][MarshalAs(UnmanagedType.BStr)] string DistDBaseName, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool AddSubscriber([In][MarshalAs(UnmanagedType.BStr)] string SubscriberName, [In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string UserPassword, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConnectPublisher([In][MarshalAs(UnmanagedType.BStr)] string PublisherName, [In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string UserPassword, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConnectSubscriber([In][MarshalAs(UnmanagedType.BStr)] string SubscriberName, [In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string UserPassword, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConnectPublisherDatabase([In][MarshalAs(UnmanagedType.BStr)] string PublisherDatabaseName, [In] bool bLogFlag);

        /// <summary>
        /// Takes an int database type and a bIsRenvoraDBType flag alongside the database name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ConnectSubscriberDatabase([In][MarshalAs(UnmanagedType.BStr)] string SubscriberDBName, [In] int dDBType, [In] bool bIsRenvoraDBType, [In] bool bLogFlag);

        /// <summary>
        /// The publication name is written back through the out BSTR. That is the string the
        /// PublicationName parameters of the later subscription, snapshot, sync and removal members
        /// take. CreationScript and ConflictResolverType are enums declared outside this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CreatePublication([In][MarshalAs(UnmanagedType.BStr)] string TableName, [In] int RetentionPeriod, [In] DBSYNC_CREATIONSCRIPT_TYPE CreationScript, [In] DBSYNC_CONFLICT_RESOLVER ConflictResolverType, [MarshalAs(UnmanagedType.BStr)] out string PublicationName, [In] bool bIsRenvoraDBType, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveSubscriber([In][MarshalAs(UnmanagedType.BStr)] string SubscriberName, [In] bool bLogFlag);

        /// <summary>
        /// SubsType is the SQL-DMO subscription enum, and Priority marshals as a 32-bit float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CreateSubscription([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] SQLDMO_SUBSCRIPTION_TYPE SubsType, [In] float Priority, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DisconnectSubscriber([In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DisconnectPublisher([In] bool bLogFlag);

        /// <summary>
        /// JobOutcomeType is ref with [In][Out]. The caller's value is sent in, and whatever the
        /// component writes replaces it after the call. FreqType is the SQL-DMO frequency enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SynchronizePublication([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] bool Repeat, [In] SQLDMO_FREQUENCY_TYPE FreqType, [In] int FrequencyInterval, [In] int FrequencyRecurrenceFactor, [In] SQLDMO_SUBSCRIPTION_TYPE SubsType, [In][Out] ref DBSYNC_JOBOUTCOME_TYPE JobOutcomeType, [In] bool bLogFlag);

        /// <summary>
        /// Same scheduling parameters as SynchronizePublication but without SubsType, and it has
        /// the same in/out outcome value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GenerateInitSnapshot([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] bool Repeat, [In] SQLDMO_FREQUENCY_TYPE FreqType, [In] int FrequencyInterval, [In] int FrequencyRecurrenceFactor, [In][Out] ref DBSYNC_JOBOUTCOME_TYPE JobOutcomeType, [In] bool bLogFlag);

        /// <summary>
        /// Combines the parameters of CreatePublication, CreateSubscription, GenerateInitSnapshot
        /// and SynchronizePublication. It carries two separate in/out outcome values, one named for
        /// the snapshot and one for the publication sync, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SynchronizeTables([In][MarshalAs(UnmanagedType.BStr)] string TableList, [In] bool Repeat, [In] SQLDMO_FREQUENCY_TYPE FreqType, [In] int FrequencyInterval, [In] int FrequencyRecurrenceFactor, [In] int RetentionPeriod, [In] DBSYNC_CREATIONSCRIPT_TYPE CreationScript, [In] SQLDMO_SUBSCRIPTION_TYPE SubscType, [In] DBSYNC_CONFLICT_RESOLVER ConflictResolverType, [In] float Priority, [In][Out] ref DBSYNC_JOBOUTCOME_TYPE JobOutcomeType_InitSnapshot, [In][Out] ref DBSYNC_JOBOUTCOME_TYPE JobOutcomeType_SyncPubl, [In] bool bIsRenvoraDBType, [In] bool bLogFlag);

        /// <summary>
        /// The IP address is a BSTR and the port a plain int. No conversion or range check happens
        /// at this layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool AddModifySqlSvrAsTcpipClient([In][MarshalAs(UnmanagedType.BStr)] string ServerAliasName, [In][MarshalAs(UnmanagedType.BStr)] string SqlSvrIpAddr, [In] int TcpPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemovePublication([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveSubscription([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetConflictResolver([In][MarshalAs(UnmanagedType.BStr)] string PublicationName, [In] DBSYNC_CONFLICT_RESOLVER ConflictResolverType, [In] bool bLogFlag);

        /// <summary>
        /// This and the four Sync* members after it share one signature: publisher and subscriber
        /// servers, their database names, a subscriber alias and IP, then a TCP port. All six
        /// strings are interchangeable to the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncTemporaryData([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncHistoricalData([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncAlarmsConfigAndData([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncEventsConfigAndData([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncLogTables([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SyncConfigDBData([In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer, [In][MarshalAs(UnmanagedType.BStr)] string bstrPublisherDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberDBName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_AliasName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSubscriberServer_IP, [In] int lTCPPort, [In] bool bLogFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetConfigDBInChainForSync([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bstrDBName, [In] bool bLogFlag);

        /// <summary>
        /// Same shape as GetAllDBsInChain: the names come back as a VARIANT-marshaled object whose
        /// type must be checked before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAllDBsInChainForSync([MarshalAs(UnmanagedType.Struct)] out object pDBNames, [In] bool bLogFlag);
    }
}
