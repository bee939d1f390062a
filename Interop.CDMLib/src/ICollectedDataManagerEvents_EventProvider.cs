/*
 * Connects managed delegates to the COM object's outgoing event interface through COM connection
 * points. The constructor keeps the object as an IConnectionPointContainer, and the first add call
 * runs Init to find one connection point and create the sink list. Every add advises a new sink
 * helper holding that single delegate and its cookie. Every remove unadvises the first sink whose
 * matching delegate field equals the argument; when the last sink goes, the connection point is
 * released and both fields are nulled, so a later add runs Init again. All adds and removes lock
 * on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
using System.Runtime.InteropServices.Expando;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace CDMLib
{
	sealed internal partial class ICollectedDataManagerEvents_EventProvider : CDMLib.ICollectedDataManagerEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init queries it again whenever the connection point is
		/// null.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One sink helper per subscribed delegate, of any event kind; null before the first add
		/// and after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected; add methods test this field, not the list, to decide whether
		/// to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Called only from add methods while they hold the lock. The interface ID is built from a
		/// byte array; if FindConnectionPoint throws, m_ConnectionPoint stays null and no list is
		/// created, so the next add retries.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp_pconnpt;
			Guid tmp_guid = new Guid(new byte[] { 0x53, 0xf2, 0x6b, 0xb1, 0x3e, 0xc8, 0xe8, 0x47, 0xa0, 0x6b, 0xbb, 0xce, 0x3b, 0x7c, 0xc7, 0x9b });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp_pconnpt);
			m_ConnectionPoint = tmp_pconnpt;
			m_aEventSinkHelpers = new ArrayList();
		}
		
		public void add_NotifyAlarm(CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				// A new sink per subscription: subscribing the same delegate twice advises two
				// sinks, so it runs twice per event and needs two removes.
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				// Advise runs before the sink is listed, so if it throws nothing is recorded; the
				// returned cookie is what Unadvise needs later.
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifyAlarmDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Does nothing when the list is null or no sink's alarm delegate equals the argument;
		/// Delegate.Equals compares target and method, so a new delegate over the same method and
		/// object still matches.
		/// </summary>
		public void remove_NotifyAlarm(CDMLib.ICollectedDataManagerEvents_NotifyAlarmEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// The count is read before removal; the loop breaks right after RemoveAt, so
					// at most one sink is removed per call.
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifyAlarmDelegate != null) && tmp_sh.m_NotifyAlarmDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							// tmp_count is the size before removal, so 1 means the list is now
							// empty. Example: with two sinks, the first remove sees 2 and keeps
							// the connection point; the second sees 1 and releases it.
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same steps as add_NotifyAlarm, storing the delegate in the sink's NotifyEvent field so
		/// only that callback reaches it.
		/// </summary>
		public void add_NotifyEvent(CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifyEventDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Checks only the NotifyEvent field, so an equal delegate subscribed to another event is
		/// never removed here.
		/// </summary>
		public void remove_NotifyEvent(CDMLib.ICollectedDataManagerEvents_NotifyEventEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifyEventDelegate != null) && tmp_sh.m_NotifyEventDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same lazy Init, advise and record steps, with the delegate kept in the save-context
		/// field.
		/// </summary>
		public void add_NotifySaveContextCompleted(CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifySaveContextCompletedDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Removes one save-context subscription; releases the connection point only if it was the
		/// sole sink of any kind.
		/// </summary>
		public void remove_NotifySaveContextCompleted(CDMLib.ICollectedDataManagerEvents_NotifySaveContextCompletedEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifySaveContextCompletedDelegate != null) && tmp_sh.m_NotifySaveContextCompletedDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Subscribes an async-error handler through its own sink and cookie.
		/// </summary>
		public void add_NotifyAsyncError(CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifyAsyncErrorDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Removes the first matching async-error sink; sinks left for other events keep the
		/// connection point alive.
		/// </summary>
		public void remove_NotifyAsyncError(CDMLib.ICollectedDataManagerEvents_NotifyAsyncErrorEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifyAsyncErrorDelegate != null) && tmp_sh.m_NotifyAsyncErrorDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Subscribes a level A new-value handler through a fresh sink.
		/// </summary>
		public void add_NotifyLRsLevelANewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifyLRsLevelANewValueDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Unadvises the first sink holding an equal level A handler.
		/// </summary>
		public void remove_NotifyLRsLevelANewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelANewValueEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifyLRsLevelANewValueDelegate != null) && tmp_sh.m_NotifyLRsLevelANewValueDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Subscribes a level B new-value handler through a fresh sink.
		/// </summary>
		public void add_NotifyLRsLevelBNewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_ConnectionPoint == null)
					Init();
				CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = new CDMLib.ICollectedDataManagerEvents_SinkHelper();
				int tmp_cookie;
				m_ConnectionPoint.Advise(tmp_sh, out tmp_cookie);
				tmp_sh.m_dwCookie = tmp_cookie;
				tmp_sh.m_NotifyLRsLevelBNewValueDelegate = TheDelegate;
				m_aEventSinkHelpers.Add(tmp_sh);
			}
		}
		
		/// <summary>
		/// Unadvises the first sink holding an equal level B handler; with nothing subscribed it
		/// does nothing.
		/// </summary>
		public void remove_NotifyLRsLevelBNewValue(CDMLib.ICollectedDataManagerEvents_NotifyLRsLevelBNewValueEventHandler TheDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int tmp_count = m_aEventSinkHelpers.Count;
					for (int tmp_i = 0; tmp_i < tmp_count; tmp_i++)
					{
						CDMLib.ICollectedDataManagerEvents_SinkHelper tmp_sh = (CDMLib.ICollectedDataManagerEvents_SinkHelper)m_aEventSinkHelpers[tmp_i];
						if ((tmp_sh.m_NotifyLRsLevelBNewValueDelegate != null) && tmp_sh.m_NotifyLRsLevelBNewValueDelegate.Equals(TheDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(tmp_i);
							m_ConnectionPoint.Unadvise(tmp_sh.m_dwCookie);
							if (tmp_count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if the object is not a connection point container;
		/// no connection is made until the first add.
		/// </summary>
		public ICollectedDataManagerEvents_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}

		/// <summary>
		/// Invokes the non-public Finalize method found by reflection, then suppresses finalization
		/// so the garbage collector does not call it again.
		/// </summary>
		public void Dispose()
		{
			GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
