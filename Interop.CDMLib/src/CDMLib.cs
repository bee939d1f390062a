/*
 * Declares the managed view of a COM event interface and one delegate for each of its six
 * callbacks. The interface is imported by GUID and flagged dispatchable for OLE Automation, so the
 * runtime supplies every method body and calls cross into COM. Each delegate repeats one
 * callback's parameters, marshalling attributes and return type, so handlers can be typed against
 * a single callback.
 */
namespace CDMLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// With no InterfaceType attribute the interface defaults to dual, so the Guid, member order
    /// and signatures must all match the COM definition.
    /// </summary>
    [ComImport]
	[Guid("B16BF253-C83E-47E8-A06B-BBCE3B7CC79B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface ICollectedDataManagerEvents {
		/// <summary>
		/// varLogVarList is marshalled as a VARIANT (UnmanagedType.Struct), so it arrives as a
		/// boxed object of whatever type the COM side sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int NotifyAlarm([In] int nAlarmCode, [In] int nInternalAlarmID, [In] int nLRsContextCount, [In] int nLogInstrID, [In] int nLogInstrClassID, [In] System.DateTime TimeStamp, [In] int nCurrState, [In] float fValue, [In] bool bGetContextSnapshot, [In, MarshalAs(UnmanagedType.Struct)] object varLogVarList, [In] int plantID, [In] int alarmDBId);


		/// <summary>
		/// TimeStamp has no [In], but a by-value parameter is marshalled inward anyway, so it
		/// behaves like the others.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int NotifyEvent([In] int EventCode, [In] int nInternalEventID, [In] int nLRsContextCount, System.DateTime TimeStamp, [In] bool bGetContextSnapshot, [In, MarshalAs(UnmanagedType.Struct)] object varLogVarList, [In] int plantID, [In] int alarmDBId);


		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int NotifySaveContextCompleted([In] bool bIsAlarm, [In] int nAlarmEventCode, [In] int nFlashAlarmEventID, [In] int nInternalAlarmID);


		/// <summary>
		/// Returns void, unlike the first three callbacks, which return an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void NotifyAsyncError([In] CDM_ASYNC_ERRORS nError);


		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void NotifyLRsLevelANewValue([In] int nLogResID, [In] float fValue, [In] System.DateTime dTimestamp);


		/// <summary>
		/// Has the same signature as the level A callback, so the two can only be told apart by
		/// which method is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void NotifyLRsLevelBNewValue([In] int nLogResID, [In] float fValue, [In] System.DateTime dTimestamp);
	}

	// support for typed event handlers

    [ComVisible(false)]
    public delegate int ICollectedDataManagerEvents_NotifyAlarmEventHandler([In] int nAlarmCode, [In] int nInternalAlarmID, [In] int nLRsContextCount, [In] int nLogInstrID, [In] int nLogInstrClassID, [In] System.DateTime TimeStamp, [In] int nCurrState, [In] float fValue, [In] bool bGetContextSnapshot, [In, MarshalAs(UnmanagedType.Struct)] object varLogVarList, [In] int plantID, [In] int alarmDBId);


    /// <summary>
    /// Its signature must stay in step with NotifyEvent, including the VARIANT marshalling of
    /// varLogVarList.
    /// </summary>
    [ComVisible(false)]
    public delegate int ICollectedDataManagerEvents_NotifyEventEventHandler([In] int EventCode, [In] int nInternalEventID, [In] int nLRsContextCount, System.DateTime TimeStamp, [In] bool bGetContextSnapshot, [In, MarshalAs(UnmanagedType.Struct)] object varLogVarList, [In] int plantID, [In] int alarmDBId);


    [ComVisible(false)]
    public delegate int ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler([In] bool bIsAlarm, [In] int nAlarmEventCode, [In] int nFlashAlarmEventID, [In] int nInternalAlarmID);


    [ComVisible(false)]
    public delegate void ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler([In] CDM_ASYNC_ERRORS nError);


    [ComVisible(false)]
    public delegate void ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler([In] int nLogResID, [In] float fValue, [In] System.DateTime dTimestamp);


    /// <summary>
    /// Like the other delegates, it is hidden from COM by ComVisible(false).
    /// </summary>
    [ComVisible(false)]
    public delegate void ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler([In] int nLogResID, [In] float fValue, [In] System.DateTime dTimestamp);


}
