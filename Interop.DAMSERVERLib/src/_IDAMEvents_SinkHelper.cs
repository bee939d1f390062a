/*
 * Receives calls on the _IDAMEvents interface from the COM server and forwards each one to the
 * matching delegate field. _IDAMEvents_EventProvider fills one field per helper, together with the
 * Advise cookie. A call whose field is null is dropped, so each helper reacts only to the event it
 * was created for. Arguments, including structures and arrays passed by reference, go to the
 * handler unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace DAMSERVERLib
{
	/// <summary>
	/// No class interface is generated, so COM sees only the _IDAMEvents interface the class
	/// implements; FHidden marks the type as hidden in the type library.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IDAMEvents_SinkHelper : _IDAMEvents
	{
		/// <summary>
		/// Holds the cookie returned by Advise; the provider reads it back to Unadvise this helper
		/// when its handler is removed.
		/// </summary>
		public int m_dwCookie;
		public _IDAMEvents_EvLinkLostEventHandler m_EvLinkLostDelegate;
		public _IDAMEvents_EvNetworkInterfaceFoundEventHandler m_EvNetworkInterfaceFoundDelegate;
		public _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler m_EvSearchNetworkInterfaceEndDelegate;
		public _IDAMEvents_EvInstrumentEventHandler m_EvInstrumentDelegate;
		public _IDAMEvents_EvScanInstrumentsEndEventHandler m_EvScanInstrumentsEndDelegate;
		public _IDAMEvents_Pe01EventHandler m_Pe01Delegate;
		public _IDAMEvents_EvNetworkCommandFailureEventHandler m_EvNetworkCommandFailureDelegate;
		public _IDAMEvents_EvAcquiredResourcesEventHandler m_EvAcquiredResourcesDelegate;
		public _IDAMEvents_EvDemoTimeoutEventHandler m_EvDemoTimeoutDelegate;

		public void EvLinkLost(int a)
		{
			if (m_EvLinkLostDelegate != null)
			{
				m_EvLinkLostDelegate(a);
				return;
			}
		}

		/// <summary>
		/// b is passed by reference, so changes the handler makes to it are written back into this
		/// method's parameter.
		/// </summary>
		public void EvNetworkInterfaceFound(int a, ref UDTInstrumentInfo b, int c)
		{
			if (m_EvNetworkInterfaceFoundDelegate != null)
			{
				m_EvNetworkInterfaceFoundDelegate(a, ref b, c);
				return;
			}
		}

		public void EvSearchNetworkInterfaceEnd(int a)
		{
			if (m_EvSearchNetworkInterfaceEndDelegate != null)
			{
				m_EvSearchNetworkInterfaceEndDelegate(a);
				return;
			}
		}

		public void EvInstrument(int a, ref UDTInstrumentInfo b)
		{
			if (m_EvInstrumentDelegate != null)
			{
				m_EvInstrumentDelegate(a, ref b);
				return;
			}
		}

		public void EvScanInstrumentsEnd(int a)
		{
			if (m_EvScanInstrumentsEndDelegate != null)
			{
				m_EvScanInstrumentsEndDelegate(a);
				return;
			}
		}

		public void Pe01(int a, byte b, ref Array c)
		{
			if (m_Pe01Delegate != null)
			{
				m_Pe01Delegate(a, b, ref c);
				return;
			}
		}

		public void EvNetworkCommandFailure(int a, byte b, DAM_NETWORK_COMMAND c, int d)
		{
			if (m_EvNetworkCommandFailureDelegate != null)
			{
				m_EvNetworkCommandFailureDelegate(a, b, c, d);
				return;
			}
		}

		public void EvAcquiredResources(int a, ref Array b)
		{
			if (m_EvAcquiredResourcesDelegate != null)
			{
				m_EvAcquiredResourcesDelegate(a, ref b);
				return;
			}
		}

		public void EvDemoTimeout()
		{
			if (m_EvDemoTimeoutDelegate != null)
			{
				m_EvDemoTimeoutDelegate();
				return;
			}
		}

		/// <summary>
		/// Internal, so helpers are created only from within this assembly. Every slot starts null
		/// and the cookie starts at 0 until the provider fills them.
		/// </summary>
		internal _IDAMEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_EvLinkLostDelegate = null;
			m_EvNetworkInterfaceFoundDelegate = null;
			m_EvSearchNetworkInterfaceEndDelegate = null;
			m_EvInstrumentDelegate = null;
			m_EvScanInstrumentsEndDelegate = null;
			m_Pe01Delegate = null;
			m_EvNetworkCommandFailureDelegate = null;
			m_EvAcquiredResourcesDelegate = null;
			m_EvDemoTimeoutDelegate = null;
		}
	}
}
