/*
 * Exposes nine events by connecting .NET delegates to a COM object's connection point. The
 * constructor stores the object as an IConnectionPointContainer. The first add on any event calls
 * Init, which looks up the connection point and creates the list of sink helpers. Each add creates
 * one _IDAMEvents_SinkHelper, advises it on the connection point and keeps it along with its
 * cookie. Each remove finds the first helper holding an equal delegate for that event and
 * unadvises it; if that was the only helper left, it releases the connection point, so the next
 * add starts over with Init. All accessors lock on this instance because they share the connection
 * point and the list.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DAMSERVERLib
{
	internal sealed partial class _IDAMEvents_EventProvider : _IDAMEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init asks it for the connection point each time the
		/// provider is unconnected.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per live subscription across all events, in the order they were
		/// added. It is null until the first add and again after the last remove, which is why
		/// remove checks it for null.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected: each add tests it to decide whether to call Init, and the
		/// remove of the last helper releases and clears it.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Requests the connection point for the outgoing interface whose identifier is built
		/// below, then starts an empty helper list. Callers hold the lock and call it only while
		/// m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[16]
			{
				103,
				243,
				71,
				212,
				54,
				116,
				21,
				74,
				178,
				155,
				30,
				217,
				51,
				149,
				217,
				65
			});
			// The connection point is stored only after the lookup returns. If the container
			// throws for this identifier, the provider stays unconnected and the next add tries
			// again.
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IDAMEvents_EvLinkLostEventHandler EvLinkLost
		{
			add
			{
				// The lock is taken on this instance, so the add and remove accessors of all
				// events run one at a time against the shared connection point and list.
				Monitor.Enter(this);
				try
				{
					// The connection is made lazily: a provider with no subscribers holds no
					// connection point. The first add, or the first add after the last remove,
					// looks it up again.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Every subscription gets its own helper and its own Advise call, even for a
					// handler that is already subscribed, so the COM object calls each helper
					// separately.
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					// The cookie returned by Advise is kept on the helper because Unadvise needs
					// it in remove. If Advise throws, nothing is added to the list.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					// Only this event's delegate field is set, so the helper passes on this event
					// and ignores the others, whose fields stay null.
					sinkHelper.m_EvLinkLostDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// A null list means nothing is connected, so removing a handler that was never
					// added, or removing after the last remove, does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// count is read before any removal and later tells whether the matched
						// helper was the only one left.
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Helpers subscribed to other events have a null field here and
								// are skipped. Delegate.Equals matches on target and method, so a
								// new delegate instance for the same method and target also
								// matches.
								if (sinkHelper.m_EvLinkLostDelegate != null && sinkHelper.m_EvLinkLostDelegate.Equals(value))
								{
									// Only the first match is removed before the loop breaks, so a
									// handler added twice needs two removes.
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// Inside the loop count is at least 1, so this holds only when
									// count was 1. Example: with helpers for EvLinkLost and
									// EvInstrument, removing EvLinkLost sees count 2 and keeps the
									// connection; removing EvInstrument next sees count 1 and
									// releases it.
									if (!(1 < count))
									{
										// Releasing the runtime wrapper and clearing both fields
										// returns the provider to its initial state, so the next
										// add calls Init.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								// Every helper has been checked without a match, so the loop ends
								// with nothing changed.
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern as EvLinkLost, using the helper's m_EvNetworkInterfaceFoundDelegate slot.
		/// Through the helper, its handler receives a UDTInstrumentInfo by reference.
		/// </summary>
		public event _IDAMEvents_EvNetworkInterfaceFoundEventHandler EvNetworkInterfaceFound
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvNetworkInterfaceFoundDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvNetworkInterfaceFoundDelegate != null && sinkHelper.m_EvNetworkInterfaceFoundDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvSearchNetworkInterfaceEndDelegate. Helpers for this event and
		/// all the others share one list, so the last-helper check counts subscriptions to every
		/// event.
		/// </summary>
		public event _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler EvSearchNetworkInterfaceEnd
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvSearchNetworkInterfaceEndDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvSearchNetworkInterfaceEndDelegate != null && sinkHelper.m_EvSearchNetworkInterfaceEndDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvInstrumentDelegate. As with every event here, subscribing adds a
		/// separate COM connection rather than combining delegates on one helper.
		/// </summary>
		public event _IDAMEvents_EvInstrumentEventHandler EvInstrument
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvInstrumentDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvInstrumentDelegate != null && sinkHelper.m_EvInstrumentDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvScanInstrumentsEndDelegate. Removing the last handler of this
		/// event keeps the connection while any other event still has a helper in the list.
		/// </summary>
		public event _IDAMEvents_EvScanInstrumentsEndEventHandler EvScanInstrumentsEnd
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvScanInstrumentsEndDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvScanInstrumentsEndDelegate != null && sinkHelper.m_EvScanInstrumentsEndDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_Pe01Delegate, whose handler receives an Array by reference from
		/// the helper.
		/// </summary>
		public event _IDAMEvents_Pe01EventHandler Pe01
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_Pe01Delegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_Pe01Delegate != null && sinkHelper.m_Pe01Delegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvNetworkCommandFailureDelegate, whose handler gets a
		/// DAM_NETWORK_COMMAND value among its arguments.
		/// </summary>
		public event _IDAMEvents_EvNetworkCommandFailureEventHandler EvNetworkCommandFailure
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvNetworkCommandFailureDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvNetworkCommandFailureDelegate != null && sinkHelper.m_EvNetworkCommandFailureDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvAcquiredResourcesDelegate.
		/// </summary>
		public event _IDAMEvents_EvAcquiredResourcesEventHandler EvAcquiredResources
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvAcquiredResourcesDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvAcquiredResourcesDelegate != null && sinkHelper.m_EvAcquiredResourcesDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, using m_EvDemoTimeoutDelegate, the one event whose handler takes no
		/// arguments.
		/// </summary>
		public event _IDAMEvents_EvDemoTimeoutEventHandler EvDemoTimeout
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IDAMEvents_SinkHelper sinkHelper = new _IDAMEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_EvDemoTimeoutDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int index = 0;
						if (0 < count)
						{
							while (true)
							{
								_IDAMEvents_SinkHelper sinkHelper = (_IDAMEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (sinkHelper.m_EvDemoTimeoutDelegate != null && sinkHelper.m_EvDemoTimeoutDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (!(1 < count))
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
								if (index >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws if the object does not expose IConnectionPointContainer. No connection
		/// is made until the first add.
		/// </summary>
		public _IDAMEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}

		public void Dispose()
		{
			// Finalize is protected on object and cannot be called directly from C#.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Tells the runtime not to run a finalizer for this instance later.
			GC.SuppressFinalize(this);
		}
	}
}
