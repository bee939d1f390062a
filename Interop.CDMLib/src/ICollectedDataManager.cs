/*
 * Declares the COM interface that the coclass implements, as a dual interface reachable both
 * through its vtable and through IDispatch. Because it is ComImport, declaration order fixes the
 * vtable slots, so members must not be reordered, inserted or removed, and DispIds 1 to 14 must
 * match the numbers the COM side uses for late-bound calls. Without PreserveSig, a failing HRESULT
 * is thrown as an exception and each bool or object return is the method's retval.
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
	/// <summary>
	/// The Guid is the interface ID used by QueryInterface; a wrong value makes casts of the COM
	/// object to this interface fail.
	/// </summary>
	[ComImport]
	[Guid("4AEA3583-1C42-4977-82F0-7EAE651E1C6D")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ICollectedDataManager
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		bool BasicInitialization([In, MarshalAs(UnmanagedType.BStr)] string bstrNwDBServerName, [In, MarshalAs(UnmanagedType.BStr)] string bstrNwDBName, [Out, MarshalAs(UnmanagedType.Struct)] out object pInitializEAM, [In, MarshalAs(UnmanagedType.Struct)] object pUnkClient);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		bool StartEAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		bool Shutdown();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool StartStoppingEAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool StartAbortingEAM();
		
		/// <summary>
		/// Under default COM marshaling, int is a 32-bit COM long and bool is a VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool SetCDMConfigData([In] int nCountryCode, [In] int nRecentHistDuration, [In] int nPreservedAlarms, [In] int nPreservedEvents, [In, MarshalAs(UnmanagedType.Struct)] object pLogVarIDsList, [In, MarshalAs(UnmanagedType.Struct)] object pAlarmsEventIDsList, [In] bool bNewConfig);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool ConnectToDAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool DisconnectFromDAM();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		bool FlushPendingDataToDB();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return : MarshalAs(UnmanagedType.Struct)]
		object GetVirtualResourcesValues([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In] bool bWithTimestamp);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		bool SetVirtualResourcesforEventsLevelA([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In, MarshalAs(UnmanagedType.Struct)] object varDelta);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		bool SetVirtualResourcesforEventsLevelB([In, MarshalAs(UnmanagedType.Struct)] object varIDsList, [In, MarshalAs(UnmanagedType.Struct)] object varDelta);
		
		/// <summary>
		/// Void members return no result flag, so only a thrown exception signals failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void EnableVirtualResourcesForEventsLevelA([In] bool bEnable);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void EnableVirtualResourcesForEventsLevelB([In] bool bEnable);
	}
}
