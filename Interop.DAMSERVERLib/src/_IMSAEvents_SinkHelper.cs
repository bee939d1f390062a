/*
 * Receives calls on the _IMSAEvents interface and forwards each one to its delegate field when
 * that field is set; otherwise the call is ignored. It has the same shape as
 * _IDAMEvents_SinkHelper: the public cookie and delegate fields are filled by whoever advises the
 * helper, and each event whose field stays null is ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace DAMSERVERLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IMSAEvents_SinkHelper : _IMSAEvents
	{
		/// <summary>
		/// Holds this helper's connection cookie; the constructor sets it to 0.
		/// </summary>
		public int m_dwCookie;
		public _IMSAEvents_EvStartConnectionResultEventHandler m_EvStartConnectionResultDelegate;
		public _IMSAEvents_EvLinkLostEventHandler m_EvLinkLostDelegate;
		public _IMSAEvents_EvDownLoadInProgressEventHandler m_EvDownLoadInProgressDelegate;
		public _IMSAEvents_EvDownLoadFailureEventHandler m_EvDownLoadFailureDelegate;
		public _IMSAEvents_EvNewDataAvailableEventHandler m_EvNewDataAvailableDelegate;
		public _IMSAEvents_EvNewAlarmsAvailableEventHandler m_EvNewAlarmsAvailableDelegate;
		public _IMSAEvents_EvNewRvdDataEventHandler m_EvNewRvdDataDelegate;

		/// <summary>
		/// b is passed by reference, so a UDTConnectionResult the handler changes is written back
		/// into this method's parameter.
		/// </summary>
		public void EvStartConnectionResult(int a, ref UDTConnectionResult b)
		{
			if (m_EvStartConnectionResultDelegate != null)
			{
				m_EvStartConnectionResultDelegate(a, ref b);
				return;
			}
		}

		public void EvLinkLost(int a)
		{
			if (m_EvLinkLostDelegate != null)
			{
				m_EvLinkLostDelegate(a);
				return;
			}
		}

		public void EvDownLoadInProgress(int a, string b, int c)
		{
			if (m_EvDownLoadInProgressDelegate != null)
			{
				m_EvDownLoadInProgressDelegate(a, b, c);
				return;
			}
		}

		public void EvDownLoadFailure(int a, string b, MSA_HOST_END_CODE c)
		{
			if (m_EvDownLoadFailureDelegate != null)
			{
				m_EvDownLoadFailureDelegate(a, b, c);
				return;
			}
		}

		public void EvNewDataAvailable(int a, string b, string c, int d)
		{
			if (m_EvNewDataAvailableDelegate != null)
			{
				m_EvNewDataAvailableDelegate(a, b, c, d);
				return;
			}
		}

		public void EvNewAlarmsAvailable(int a, string b, string c, int d)
		{
			if (m_EvNewAlarmsAvailableDelegate != null)
			{
				m_EvNewAlarmsAvailableDelegate(a, b, c, d);
				return;
			}
		}

		/// <summary>
		/// c is passed by reference, so a handler that replaces the array writes the new one back
		/// into this method's parameter.
		/// </summary>
		public void EvNewRvdData(int a, byte b, ref Array c)
		{
			if (m_EvNewRvdDataDelegate != null)
			{
				m_EvNewRvdDataDelegate(a, b, ref c);
				return;
			}
		}

		/// <summary>
		/// Internal, so helpers are created only from within this assembly. Every delegate starts
		/// null, so no event is forwarded until one is assigned.
		/// </summary>
		internal _IMSAEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_EvStartConnectionResultDelegate = null;
			m_EvLinkLostDelegate = null;
			m_EvDownLoadInProgressDelegate = null;
			m_EvDownLoadFailureDelegate = null;
			m_EvNewDataAvailableDelegate = null;
			m_EvNewAlarmsAvailableDelegate = null;
			m_EvNewRvdDataDelegate = null;
		}
	}
}
