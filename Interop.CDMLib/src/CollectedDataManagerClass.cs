/*
 * Exposes a COM class to .NET code. Because of ComImport, constructing it activates the COM object
 * registered under the class GUID, and each extern InternalCall method has no managed body: the
 * runtime routes the call to that object's implementation of the matching ICollectedDataManager
 * member. ComSourceInterfaces, a double-null-terminated list, names ICollectedDataManagerEvents as
 * the outgoing interface that the event provider and sink helper classes attach to. Parameters
 * marked BStr cross as COM strings and those marked Struct as VARIANTs, so lists, deltas and
 * results travel as boxed objects whose shape the COM side decides.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Diagnostics.Contracts;
using System.Security.Permissions;
namespace CDMLib
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("BBA59628-A5DF-4BBA-982A-C36AB6CAFA8C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("CDMLib.ICollectedDataManagerEvents\0\0")]
	[ComImport]
	public partial class CollectedDataManagerClass : CDMLib.ICollectedDataManager, CDMLib.CollectedDataManager, CDMLib.ICollectedDataManagerEvents_Event
	{
		/// <summary>
		/// pInitializEAM is filled by the COM object as an out VARIANT; pUnkClient is sent as a
		/// VARIANT, so whatever object the caller passes is wrapped for COM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern bool BasicInitialization([In, MarshalAs(UnmanagedType.BStr)] string bstrNwDBServerName, [In, MarshalAs(UnmanagedType.BStr)] string bstrNwDBName, [Out, MarshalAs(UnmanagedType.Struct)] out object pInitializEAM, [In, MarshalAs(UnmanagedType.Struct)] object pUnkClient);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern bool StartEAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern bool Shutdown();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern bool StartStoppingEAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern bool StartAbortingEAM();
		
		/// <summary>
		/// The Int32 counts and durations pass by value; the two ID lists are VARIANTs, so their
		/// element types are not checked on this side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern bool SetCDMConfigData([In] System.Int32 nCountryCode, [In] System.Int32 nRecentHistDuration, [In] System.Int32 nPreservedAlarms, [In] System.Int32 nPreservedEvents, [In, MarshalAs(UnmanagedType.Struct)] object pLogVarIDsList, [In, MarshalAs(UnmanagedType.Struct)] object pAlarmsEventIDsList, [In] bool bNewConfig);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern bool ConnectToDAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern bool DisconnectFromDAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern bool FlushPendingDataToDB();
		
		/// <summary>
		/// Callers must cast the returned object themselves; bWithTimestamp is passed straight
		/// through.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return : MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetVirtualResourcesValues([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In] bool bWithTimestamp);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern bool SetVirtualResourcesforEventsLevelA([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In, MarshalAs(UnmanagedType.Struct)] object varDelta);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern bool SetVirtualResourcesforEventsLevelB([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In, MarshalAs(UnmanagedType.Struct)] object varDelta);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void EnableVirtualResourcesForEventsLevelA([In] bool bEnable);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void EnableVirtualResourcesForEventsLevelB([In] bool bEnable);
	}
}
