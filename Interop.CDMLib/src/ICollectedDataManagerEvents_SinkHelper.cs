/*
 * Receives calls on the COM event interface and forwards each to a managed delegate. The event
 * provider creates one instance per subscription and sets one delegate field plus the Advise
 * cookie, so a sink answers only the event it was advised for; callbacks for other events fall
 * through.
 */
using System;
namespace CDMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class ICollectedDataManagerEvents_SinkHelper : CDMLib.ICollectedDataManagerEvents
	{
		/// <summary>
		/// Returns the handler's Int32 result to the COM caller; with no alarm handler on this sink
		/// it returns 0.
		/// </summary>
		public System.Int32 NotifyAlarm(System.Int32 a, System.Int32 b, System.Int32 c, System.Int32 d, System.Int32 e, System.DateTime f, System.Int32 g, System.Single h, bool i, object j, System.Int32 k, System.Int32 l)
		{
			if ((this.m_NotifyAlarmDelegate != null))
				return this.m_NotifyAlarmDelegate(a, b, c, d, e, f, g, h, i, j, k, l);
			return 0;
		}

		/// <summary>
		/// Same rule for events: 0 when this sink holds no event handler.
		/// </summary>
		public System.Int32 NotifyEvent(System.Int32 a, System.Int32 b, System.Int32 c, System.DateTime d, bool e, object f, System.Int32 g, System.Int32 h)
		{
			if ((this.m_NotifyEventDelegate != null))
				return this.m_NotifyEventDelegate(a, b, c, d, e, f, g, h);
			return 0;
		}

		public System.Int32 NotifySaveContextCompleted(bool a, System.Int32 b, System.Int32 c, System.Int32 d)
		{
			if ((this.m_NotifySaveContextCompletedDelegate != null))
				return this.m_NotifySaveContextCompletedDelegate(a, b, c, d);
			return 0;
		}

		/// <summary>
		/// Void callbacks do nothing when their delegate is null.
		/// </summary>
		public void NotifyAsyncError(CDMLib.CDM_ASYNC_ERRORS a)
		{
			if ((this.m_NotifyAsyncErrorDelegate != null))
				this.m_NotifyAsyncErrorDelegate(a);
		}

		public void NotifyLRsLevelANewValue(System.Int32 a, System.Single b, System.DateTime c)
		{
			if ((this.m_NotifyLRsLevelANewValueDelegate != null))
				this.m_NotifyLRsLevelANewValueDelegate(a, b, c);
		}

		public void NotifyLRsLevelBNewValue(System.Int32 a, System.Single b, System.DateTime c)
		{
			if ((this.m_NotifyLRsLevelBNewValueDelegate != null))
				this.m_NotifyLRsLevelBNewValueDelegate(a, b, c);
		}

		/// <summary>
		/// Connection-point cookie from Advise, passed to Unadvise on removal; 0 until the provider
		/// assigns it.
		/// </summary>
		public System.Int32 m_dwCookie;

		public CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler m_NotifyAlarmDelegate;

		public CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler m_NotifyEventDelegate;

		public CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler m_NotifySaveContextCompletedDelegate;

		public CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler m_NotifyAsyncErrorDelegate;

		public CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler m_NotifyLRsLevelANewValueDelegate;

		public CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler m_NotifyLRsLevelBNewValueDelegate;

		/// <summary>
		/// Internal, so only this assembly creates sinks; the explicit assignments repeat the
		/// fields' default values.
		/// </summary>
		internal ICollectedDataManagerEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_NotifyAlarmDelegate = null;
			this.m_NotifyEventDelegate = null;
			this.m_NotifySaveContextCompletedDelegate = null;
			this.m_NotifyAsyncErrorDelegate = null;
			this.m_NotifyLRsLevelANewValueDelegate = null;
			this.m_NotifyLRsLevelBNewValueDelegate = null;
		}
	}
}
