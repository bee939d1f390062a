using System;
using System.Collections.Generic;
using System.Reflection;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Creation and release of the DAM server object. Init reads the licence and the field-bus
	/// profiles, searches the serial ports and LAN adapters for network interfaces, waits for the
	/// search to end and joins the interfaces found with the networks of the database.
	/// </summary>
	public partial class DAMWrapper
	{
		private void Init(ServiceContainer serviceContainer)
		{
			Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);

			_serviceContainer = serviceContainer;
			_displayBuffers = new Dictionary<string, byte[]>();

			_dam = new DAMSERVERLib.DAMClass();
			_dam.EvLinkLost += dam_EvLinkLost;
			_dam.EvNetworkInterfaceFound += dam_EvNetworkInterfaceFound;
			_dam.EvSearchNetworkInterfaceEnd += dam_EvSearchNetworkInterfaceEnd;
			_dam.EvInstrument += dam_EvInstrument;
			_dam.EvScanInstrumentsEnd += dam_EvScanInstrumentsEnd;
			_dam.Pe01 += dam_Pe01;
			_dam.EvNetworkCommandFailure += dam_EvNetworkCommandFailure;

			this.ReadLicencePermissions();
			this.InitializeAdapterProfiles();
			this.CalculateNextIDs();

			Array ports = this.GetSerialEthernetPorts();
			if (ports != null)
			{
				Array handles;
				_numNetToScan = ports.Length;
				_countNetScanEnd = 0;
				_timeout = false;
				// The server reports the interfaces through events after this call returns, and
				// the handlers look the port up by handle, so the links are made right away.
				_dam.SearchNetworkInterface(ref ports, out handles);
				for (int i = 0; i < handles.Length; i++)
				{
					int handle = (int)handles.GetValue(i);
					int port = (int)ports.GetValue(i);
					if (handle >= 0)
					{
						_handleComLink[handle] = port;
						_comHandleLink[port] = handle;
					}
				}
				this.WaitForCompleteScan();
				this.NetworksAssociationDamAndDb();
				this.RemovePortNotUsedByDAM(handles);
			}

			Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
		} //Init(...)

		public void Dispose()
		{
			try
			{
				if (_dam != null)
				{
					_dam.EvLinkLost -= dam_EvLinkLost;
					_dam.EvNetworkInterfaceFound -= dam_EvNetworkInterfaceFound;
					_dam.EvSearchNetworkInterfaceEnd -= dam_EvSearchNetworkInterfaceEnd;
					_dam.EvInstrument -= dam_EvInstrument;
					_dam.EvScanInstrumentsEnd -= dam_EvScanInstrumentsEnd;
					_dam.Pe01 -= dam_Pe01;
					_dam.EvNetworkCommandFailure -= dam_EvNetworkCommandFailure;
					_dam.stop();
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
			}

			_dam = null;
			_damWrapper = null;
		} //Dispose()
	}
}
