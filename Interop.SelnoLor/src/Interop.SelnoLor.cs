namespace SelnoLor
{
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// The runtime dispatches calls on this dual interface through its vtable, so members are bound
    /// by their position in the type library, not by name. Reordering, inserting or removing a
    /// member here shifts every later slot, and callers then reach the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("81E19B4F-F666-4CB4-AA2F-9517254021EF")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IAcquiredDataMng
    {
        /// <summary>
        /// This member returns a raw 32-bit integer, unlike the others here, which return a
        /// VARIANT_BOOL flag. Its value is passed back unchanged, and the description comes back as
        /// a BSTR that the marshaller turns into a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        int GetAcqLastError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrErrorDescription);
        /// <summary>
        /// Every VariantBool return is a 16-bit VARIANT_BOOL where -1 is true and 0 is false. The
        /// marshaller maps it to a managed bool, so callers test the result as an ordinary bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        bool CreateAquiredDataDBChain(
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrChainName, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServerDBChain, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrConfigDbName, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServerDBConfig, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Unlike CreateAquiredDataDBChain it passes no names, only the log flag, which like every
        /// VariantBool input in this interface goes out as a VARIANT_BOOL with true sent as -1 and
        /// false as 0.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        bool CloseAcquiredDataDBChain([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The marshaller copies the BSTR that the native side allocates into a managed string and
        /// then releases it, so callers never free anything; GetConfigDBInChain passes its name by
        /// ref instead of as a pure output.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        bool GetCurrentDBInChain(
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrDBName, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter means a VARIANT, so pDBNames arrives as
        /// whatever the VARIANT holds, converted to its managed form; a SAFEARRAY of BSTRs, for
        /// instance, becomes a string array, and callers must test and cast the result themselves.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        bool GetAllDBsInChain(
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pDBNames,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Both DateTime values lack MarshalAs, so they go out as OLE Automation DATE doubles that
        /// count days and carry no time zone or DateTimeKind; wMask is a 16-bit short passed
        /// through bit for bit, and pVarList comes back as a converted VARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        bool GetDBFromTimeInterval(
                                    [System.Runtime.InteropServices.In] System.DateTime dStart, 
                                    [System.Runtime.InteropServices.In] System.DateTime dEnd,
                                    [System.Runtime.InteropServices.In] short wMask, 
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pVarList,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The connection calls take only the log flag. Their success is reported only through the
        /// returned VARIANT_BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        bool OpenConnection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Has the same shape as OpenConnection, so swapping the two declarations would still
        /// compile and bind, yet each call would then run the other's native method, because
        /// early-bound calls are dispatched by vtable slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        bool CloseConnection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// pFlashAlarm goes as a bare IUnknown pointer, so the compiler accepts any object and the
        /// native side must query it for the interface it needs; a managed object is wrapped in a
        /// COM callable wrapper first. The new identifier comes back in lId_FlashAlarm as a raw
        /// 32-bit integer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        bool NewFlashAlarms(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashAlarm, 
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lId_FlashAlarm, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Same shape as NewFlashAlarms, with pFlashEvent and lId_FlashEvent in the matching
        /// positions; because both take object, out int and bool in the same order, calling one in
        /// place of the other compiles without complaint.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        bool NewFlashEvents(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashEvent, 
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lId_FlashEvent, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Inserts plantID and VirtInstName between the object and the out identifier, so code
        /// adapted from NewFlashAlarms must add them in that middle position; VirtInstName is
        /// copied into a new BSTR for the call, and a null string goes as a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        bool NewTwinFlashAlarms(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashAlarm,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int plantID,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string VirtInstName,
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lId_FlashAlarm,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Mirrors NewTwinFlashAlarms parameter for parameter, so the same ordering rule holds and
        /// the two are told apart only by their slot and DispId.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        bool NewTwinFlashEvents(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashEvent,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int plantID,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string VirtInstName,
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lId_FlashEvent,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Unlike the flash alarm and event calls it returns no identifier, so the only outcome
        /// visible to the caller is the flag, any exception, and whatever the native side does to
        /// pNotifications itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        bool NewNotifications(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pNotifications,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Takes the object to edit but no identifier, so any identifying data can reach the native
        /// side only through pFlashAlarm or state it already holds; the pointer is passed in only,
        /// and the caller's reference is not replaced.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        bool EditFlashAlarm(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashAlarm,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Four positional values, two bools around two ints: swapping nFlashID and nExecStatus, or
        /// bIsAlarm and bLogFlag, compiles silently because the types match, so named arguments are
        /// the dependable way to call it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        bool UpdateExecStatus(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bIsAlarm, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nFlashID,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nExecStatus, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Three VARIANT_BOOL flags in a row that the compiler cannot tell apart, so a call such as
        /// CloseFlashContext(true, false, false) depends entirely on position: the alarms flag
        /// first, the events flag second, the log flag last.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        bool CloseFlashContext(
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bInFlashAlarms, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bInFlashEvents, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Same shape as EditFlashAlarm: the object goes in as an IUnknown pointer and nothing
        /// comes back but the flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        bool EditNotifications(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pNotifications, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Both inputs are 32-bit integers passed by value; since neither has an enum type here,
        /// nothing at compile time restricts nStatus to any range.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        bool SetStatusOfPhysDestinations(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lId_PhysDest, 
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nStatus, 
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Counterpart of SetStatusOfPhysDestinations with nStatus turned into an out parameter;
        /// both carry it as a plain 32-bit int, so any status code crosses unchanged in either
        /// direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        bool GetStatusOfPhysDestinations(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lId_PhysDest,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int nStatus, 
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The outputs with a b prefix are marshalled as I4, like the n ones, so they arrive as
        /// ints rather than bools and must be compared numerically; ActionCodesList here comes back
        /// as a BSTR string, while GetEventCodeActionsList returns a parameter of the same name as
        /// a VARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        bool GetAlarmClassesDictionaryInfo(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lAlarmClassID, 
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int bConfirmExpected, 
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int bStoreConfirmationDateTime,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int nConfirmationTimeout,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int bStoreInDB,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ActionCodesList, 
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// ActionCodesList is a VARIANT here, so its managed type depends on what the native side
        /// puts in it; code that shares handling with the string output of
        /// GetAlarmClassesDictionaryInfo has to check the runtime type first.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        bool GetEventCodeActionsList(
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lEventCode, 
                                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object ActionCodesList, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Five consecutive out ints whose order decides which native value lands in which
        /// variable, so reordering them in this declaration would silently swap retry counts and
        /// timeouts. nActionCode here is a plain int, not the enum that GetBulkOfPhysDestinations
        /// takes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        bool GetRouterType(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lId_RouterType, 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int nActionCode, 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lRetriesCount, 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lRetryTimeout, 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lUnavailableTimeout, 
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lMaxPendingRequests, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// lCode and nCountry have no MarshalAs, but a C# int is marshalled as a 4-byte integer by
        /// default, the same as the explicit I4 used elsewhere; nType comes back as an int and
        /// bstrDescription as a BSTR copied into a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        bool GetAlarmsTypeAndDescription(
                                            [System.Runtime.InteropServices.In] int lCode,
                                            [System.Runtime.InteropServices.In] int nCountry,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int nType,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrDescription,
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The DateTime sits between integers and is marshalled as a DATE double, so moving it in
        /// the list changes which native type each argument position carries, not only which value
        /// goes where; the result comes back in lRef_AlarmClassID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        bool GetAlarmClassID(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lRef_AlarmCode, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nAlarmState, 
                                [System.Runtime.InteropServices.In] System.DateTime date,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lRef_IdVIClass, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lPlantId, 
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] out int lRef_AlarmClassID,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The first parameter is an enum, passed as its underlying integer; ComAliasName only
        /// records the type-library alias DB_ACTION_CODES and has no effect on marshalling.
        /// pResultsColl is in-only, so any results reach the caller only through that object, never
        /// through a replaced reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        bool GetBulkOfPhysDestinations(
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("SelnoLor.DB_ACTION_CODES")] __MIDL___MIDL_itf_RenvoraSuiteDBMng_0000_0001 nActionCode, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nIdLogDest, 
                                        [System.Runtime.InteropServices.In] System.DateTime tDate, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pResultsColl, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Here pResultsColl comes first, whereas GetBulkOfPhysDestinations puts it fourth, so the
        /// collection's position follows each method's own signature rather than a shared pattern.
        /// bIsTwin and bLogFlag are adjacent VARIANT_BOOLs that the compiler cannot tell apart.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        bool GetBulkOfAlarms(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pResultsColl,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lExecStatus, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bIsTwin, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// lRef_IdFlashAlarm is a 32-bit int, the same type as the lId_FlashAlarm values that
        /// NewFlashAlarms and NewTwinFlashAlarms hand back, so such a value can be passed here
        /// without conversion.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        bool GetBulkOfNotifications(
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pResultsColl,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lRef_IdFlashAlarm,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The recordset comes back as an IDispatch pointer wrapped in a managed object, so callers
        /// use it late-bound, through dynamic or reflection, or cast it to an interface the object
        /// implements; SQLCommand is copied into a BSTR for the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        bool GeneralRead(
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// bForceExecute comes after bLogFlag, breaking the log-flag-last pattern of its
        /// neighbours; both are bools, so a call copied from GeneralRead with the extra argument
        /// put in the wrong place still compiles.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        bool FilterUpdatableRecords(
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQLCommand,
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bForceExecute);
        /// <summary>
        /// Returns the same kind of out IDispatch as GeneralRead, but its string is a table name
        /// rather than a command, so two calls with the same shape differ only in what the native
        /// side does with the text.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        bool CreateInsertableRecord(
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pRecset, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTableName, 
                                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Unlike most members it has no log flag: the single in-only IUnknown argument is the
        /// whole call, and the caller's reference is not replaced.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        bool WriteInTemporaryHistoricalTables(
                                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pResultsColl);
        /// <summary>
        /// Shares the shape of WriteInTemporaryHistoricalTables, one in-only IUnknown and no log
        /// flag, so the two are told apart only by slot and DispId, and swapping their declarations
        /// would route each call to the other's native method.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        bool WriteInContextTables([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pCtxResultsColl);
        /// <summary>
        /// pChainsNames arrives as a VARIANT converted to a managed object, the same way as in
        /// GetAllDBsInChain, so the caller checks its runtime type before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        bool GetAllChains(
                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pChainsNames, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The chain name crosses as a BSTR copied from the managed string; a null string is sent
        /// as a null BSTR rather than as an empty one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        bool SetActiveChain(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrChainName, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// lIdLogDest is a 32-bit int of the same type as nIdLogDest in GetBulkOfPhysDestinations,
        /// and the result returns as an out BSTR copied into an ordinary managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        bool GetLogicalDestinationPassword(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lIdLogDest, 
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrPassword,
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Three I4 inputs and no log flag; nAlarmsCtx and nEventsCtx follow lGuarantiedTime and
        /// share its type, so their order alone tells the native side which is which.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        bool ServerConfig(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int lGuarantiedTime, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nAlarmsCtx, 
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int nEventsCtx);
        /// <summary>
        /// Seven inputs, four of them strings (table, fields, conditions and ordering) with the two
        /// dates between conditions and ordering, so the strings can be swapped without any
        /// compiler error; the result is a VARIANT returned through the out parameter named array.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        bool SpecializedRead(
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object array,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTableName,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFieldsSelection, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrConditions,
                                [System.Runtime.InteropServices.In] System.DateTime StartDate, 
                                [System.Runtime.InteropServices.In] System.DateTime EndDate,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrOrderedBy,
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Returns a VARIANT_BOOL, unlike GetAcqLastError, which returns its code as an int; here
        /// the code goes in through ErrorID, and there is no log flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        bool GetAcqAsyncErrorDescription(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int ErrorID, 
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrErrorDescription);
        /// <summary>
        /// This member returns nothing, and bAsk has no MarshalAs attribute, so the default COM
        /// bool marshalling applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        void AskBcpCompletionNotification(bool bAsk);
        /// <summary>
        /// bstrDBName is In and Out by ref, so the caller's string is sent as a BSTR and may be
        /// replaced by a new one on return; C# requires the variable to be assigned before the
        /// call, and null is an accepted starting value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        bool GetConfigDBInChain(
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string bstrDBName, 
                                [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// The last flag is named bLogFile rather than bLogFlag, but binding is by position, so the
        /// name matters only to callers using named arguments, where bLogFile is the one that
        /// compiles.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        bool ChangeODBCAcquiredServer(
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrRemoteServer, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDBName, 
                                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFile);
        /// <summary>
        /// Takes the five strings of CreateAquiredDataDBChain with bstrChainDBName added as the
        /// second argument, so a call built by copying that method's arguments shifts every later
        /// string by one place without any compile error.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        bool WriteInRegistry(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrChainName,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrChainDBName,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServerDBChain,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrConfigDbName,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServerDBConfig,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath,
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
        /// <summary>
        /// Same shape as EditFlashAlarm, an in-only IUnknown plus the log flag, so the two differ
        /// only by slot and DispId; as the last member, it is the one spot where a new member added
        /// after it leaves every earlier slot in place.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        bool EditFlashAlarmForConfirmation(
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFlashAlarm,
                                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool bLogFlag);
    }

    /// <summary>
    /// This interface uses the same dual layout flags as IAcquiredDataMng, so its member order is
    /// also part of the binary contract.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("28B5FCF6-F7C5-406F-981C-DA1432AFBC56")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IFlashAlarmsCtxCltn
    {
        /// <summary>
        /// Carries DispId 1 while Add carries 4: position in this declaration fixes the vtable
        /// slot, and the DispId only serves callers going through IDispatch, so the two numbers
        /// need not agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void RemoveAllItems();
        /// <summary>
        /// FlashAlarmsCtx is a class type, and MarshalAs Interface sends it as a COM interface
        /// pointer taken from the object rather than as IUnknown or IDispatch; the compiler
        /// restricts the argument to that type, unlike the object parameters of IAcquiredDataMng.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FlashAlarmsCtx pMatchRes);
    }

    /// <summary>
    /// Declares Add before RemoveAllItems, the reverse of IFlashAlarmsCtxCltn, so the two
    /// collection interfaces cannot share a declaration order; the GUID is the IID used when a
    /// wrapper is cast to this interface, and a mismatch makes that cast throw
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("B5E312E9-9069-4B84-B8D7-BC392244AFE6")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface IFlashAlarmsResultsCollection
    {
        /// <summary>
        /// Add takes FlashDescript as a COM interface pointer, typed at compile time, unlike the
        /// untyped object parameters of IAcquiredDataMng.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] FlashDescript pMatchRes);
        /// <summary>
        /// RemoveAllItems is the second slot here but the first in IFlashAlarmsCtxCltn, so code
        /// that treats these interfaces alike must bind by type, never by slot number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void RemoveAllItems();
    }

    /// <summary>
    /// Holds indexed values read and written through get_ and set_ pairs; C# cannot declare named
    /// indexed properties, so each getter and setter appears as its own method, and each pair
    /// shares one DispId, which IDispatch callers tell apart by the invoke kind.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("393D9612-8BE9-4D4A-84E7-3418A29F6D57")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface ILRCtxDescript
    {
        /// <summary>
        /// Returns a raw 32-bit integer and takes no index, passed back unchanged like the result
        /// of GetAcqLastError rather than mapped to a bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        int DynAlloc();
        /// <summary>
        /// Same signature as DynAlloc, so the two differ only in slot and DispId; swapping their
        /// declarations would run each under the other's name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        int DynFree();
        /// <summary>
        /// The index crosses as a plain 32-bit int and the managed side checks no range, so how an
        /// out-of-range index is handled rests entirely with the native implementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        int get_ID([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// Shares DispId 5 with get_ID; the index comes first and the new value last, the order a
        /// COM property put takes, so swapping them writes the index as the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void set_ID(
                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int pVal);
        /// <summary>
        /// R4 means a 32-bit float with about seven significant digits; for example 16777217 cannot
        /// be held and reads as 16777216, so integers above 2^24 lose precision.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        float get_Value([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// The float goes out as R4 after the index, so a double in calling code must be cast to
        /// float first: 0.1 becomes 0.100000001490116 when read back as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void set_Value(
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float pVal);
        /// <summary>
        /// With no MarshalAs, the DATE double from the native side becomes a DateTime with
        /// DateTimeKind.Unspecified, leaving any time-zone meaning to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        System.DateTime get_Timestamp([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// The value goes out as a DATE double and its Kind is dropped, so a Utc and a Local
        /// DateTime with the same clock reading produce the same DATE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void set_Timestamp(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                            [System.Runtime.InteropServices.In] System.DateTime pVal);
        /// <summary>
        /// Returns the flag as a raw I4 integer, not a VARIANT_BOOL, so any non-zero pattern the
        /// native side stores comes back unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        int get_Flag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// Writes the flag as a 32-bit int after the index; no bool conversion happens, so a caller
        /// passing 1 and one passing -1 send different values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void set_Flag(
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int pVal);
    }

    /// <summary>
    /// Carries the same Timestamp, Flag and Value pairs as ILRCtxDescript but no ID pair, and the
    /// DispIds differ: here Timestamp is 6, Flag 7 and Value 8, against 7, 8 and 6 there, so the
    /// two interfaces cannot stand in for each other even for late-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    [System.Runtime.InteropServices.Guid("6070366B-BF6A-43E8-8751-FC4C516C8F64")]
    public interface ILRDescript
    {
        /// <summary>
        /// Same signature and DispId as DynAlloc on ILRCtxDescript, but it belongs to an interface
        /// with its own IID, so an object reached through one interface must be cast again to reach
        /// the other.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        int DynAlloc();
        /// <summary>
        /// Returns a raw int like DynAlloc; the value is not mapped to a bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        int DynFree();
        /// <summary>
        /// The timestamp pair is declared right after DynFree here, while ILRCtxDescript puts it
        /// after its ID and Value pairs, so the same-named members sit in different vtable slots in
        /// the two interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        System.DateTime get_Timestamp([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// Shares DispId 6 with get_Timestamp; the DateTime goes out as a DATE double, with the
        /// index first and the value last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void set_Timestamp(
                            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                            [System.Runtime.InteropServices.In] System.DateTime pVal);
        /// <summary>
        /// Returns the flag as a raw 32-bit int, as in ILRCtxDescript, though here under DispId 7
        /// instead of 8.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        int get_Flag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// Index first and value last, both I4, with the pair sharing DispId 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void set_Flag(
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int pVal);
        /// <summary>
        /// Returns a 32-bit float with the same seven-digit limit as get_Value on ILRCtxDescript;
        /// it is the last pair here but the first pair after ID there.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        float get_Value([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index);
        /// <summary>
        /// Sends the value as R4 after the index, so a double in calling code has to be cast to
        /// float before the call, losing anything beyond about seven significant digits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void set_Value(
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int index,
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)] float pVal);
    }

    /// <summary>
    /// Same Add-then-RemoveAllItems order and the same DispIds 3 and 4 as
    /// IFlashAlarmsResultsCollection, but with its own IID, so casting a wrapper to this interface
    /// succeeds only if the native object answers QueryInterface for that GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("B3217318-D835-4C16-85D8-4BDF24C99C10")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface INotificationsResultsCollection
    {
        /// <summary>
        /// Add takes NotificationsDescript as a COM interface pointer, so the compiler restricts
        /// the argument to that type, unlike the untyped pNotifications object given to
        /// NewNotifications.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NotificationsDescript pMatchRes);
        /// <summary>
        /// Second slot, DispId 4, with no arguments and no return value, so its success shows only
        /// as the absence of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void RemoveAllItems();
    }
}
