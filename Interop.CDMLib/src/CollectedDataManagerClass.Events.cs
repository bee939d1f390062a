/*
 * Gives the CollectedDataManagerClass coclass its add_ and remove_ methods for six notifications,
 * one pair per notification, each taking that notification's own delegate type. Every body is
 * extern and InternalCall, so the runtime supplies it. A caller subscribes with add_ and must pass
 * an equal delegate to remove_ to detach.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace CDMLib
{
	public partial class CollectedDataManagerClass
	{
		/// <summary>
		/// Event subscription of the coclass. The runtime forwards these to an
		/// ICollectedDataManagerEvents_EventProvider built on the COM object's connection points.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifyAlarm([In] CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate);
		
		/// <summary>
		/// A delegate counts as equal when it wraps the same method on the same target; a delegate
		/// wrapping another method leaves the alarm handler attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifyAlarm([In] CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate);
		
		/// <summary>
		/// Adding the same handler twice advises two sinks, so it then runs twice for each
		/// NotifyEvent.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifyEvent([In] CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifyEvent([In] CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifySaveContextCompleted([In] CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate);
		
		/// <summary>
		/// Detach before dropping the handler's owner, or the advised sink keeps calling it on each
		/// completed save.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifySaveContextCompleted([In] CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifyAsyncError([In] CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifyAsyncError([In] CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate);
		
		/// <summary>
		/// Level A and level B values have separate pairs, so a handler meant for both must be
		/// added to each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifyLRsLevelANewValue([In] CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifyLRsLevelANewValue([In] CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_NotifyLRsLevelBNewValue([In] CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_NotifyLRsLevelBNewValue([In] CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate);
	}
}
