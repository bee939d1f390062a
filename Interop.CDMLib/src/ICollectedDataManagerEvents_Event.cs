/*
 * Lists the six notifications of CollectedDataManager as add_ and remove_ method pairs, not as C#
 * events, so callers invoke add_NotifyAlarm(handler) and the like directly and cannot use += on
 * this interface. Both the coclass interface and CollectedDataManagerClass implement it, and the
 * ComEventInterface attribute ties it to the COM source interface and its provider.
 */
using System;
using System.Runtime.InteropServices;
namespace CDMLib
{
	/// <summary>
	/// Managed side of the ICollectedDataManagerEvents connection point. Each add advises one sink
	/// through ICollectedDataManagerEvents_EventProvider; each remove unadvises the first sink
	/// holding an equal delegate.
	/// </summary>
	[ComEventInterface(typeof(CDMLib.ICollectedDataManagerEvents), typeof(CDMLib.ICollectedDataManagerEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface ICollectedDataManagerEvents_Event
	{
		/// <summary>
		/// Each add_ here is paired with the remove_ just below it; both must get equal delegates
		/// for an unadvise to take effect.
		/// </summary>
		void add_NotifyAlarm(CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate);
		void remove_NotifyAlarm(CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate);
		void add_NotifyEvent(CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate);
		void remove_NotifyEvent(CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate);
		void add_NotifySaveContextCompleted(CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate);
		void remove_NotifySaveContextCompleted(CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate);
		void add_NotifyAsyncError(CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate);
		void remove_NotifyAsyncError(CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate);
		/// <summary>
		/// Level A and level B values use distinct delegate types and separate subscriptions.
		/// </summary>
		void add_NotifyLRsLevelANewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate);
		void remove_NotifyLRsLevelANewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate);
		void add_NotifyLRsLevelBNewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate);
		void remove_NotifyLRsLevelBNewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate);
	}
}
