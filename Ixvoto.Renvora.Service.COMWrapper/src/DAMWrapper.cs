/*
 * Wraps a COM DAM server object (_dam) in a process-wide singleton and translates between the
 * server's integer handles and serial codes and the PhysicalNetwork, PhysicalDevice and
 * PhysicalResource objects held by the service container. Scans are asynchronous. A Scan method
 * clones the eligible networks into _networksScanDAM, sets _waitScanComplete and starts the server
 * scan. The dam_ event handlers add found devices to those clones and clear the flag when every
 * scanned network has reported its end. GetAllResourcesFromDAM then registers the devices and
 * builds their resources from the server's I/O configuration. Interfaces reported to
 * dam_EvNetworkInterfaceFound collect in _networksDAM, which NetworksAssociationDamAndDb merges
 * into the container networks, and adapter profiles 0 to 5 set per-handle retries and factors.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Summary description for DAMWrapper.
	/// </summary>
	public partial class DAMWrapper : IDisposable
	{
		#region Constants

        /// <summary>
        /// 300
        /// </summary>
        private const int WAIT_SLEEP = 300;
        /// <summary>
        /// 40000
        /// </summary>
        private const int TIME_OUT = 40000;
        /// <summary>
        /// 400
        /// </summary>
		private const int RVD_TIMEOUT = 400;
        /// <summary>
        /// 0
        /// </summary>
		private const int RVD_KEY_STATUS_UP = 0;
        /// <summary>
        /// 1
        /// </summary>
		private const int RVD_KEY_STATUS_DOWN = 1;
        /// <summary>
        /// '|'
        /// </summary>
        private const char RVD_KEY_SEPARATOR = '|';

		#endregion

		#region Enumerations

        /// <summary>
        /// PhysicalResourceType
        /// </summary>
        public enum PhysicalResourceType
        {
            /// <summary>
            /// These numbers are stored in PhysicalResource.ResourceType and later cast straight to
            /// DAM_RESOURCE_TYPE, so they must follow the server's resource type numbering.
            /// </summary>
            RES_TYPE_UNDEFINED = 0,
            RES_TYPE_ANAG_INPUT = 1,
            RES_TYPE_DIG_INPUT = 2,
            RES_TYPE_STATE = 3,
            RES_TYPE_ALARM = 4
        }

		#endregion

		#region Events

		/// <summary>
		/// Raised when a network command reports its result
		/// </summary>
		public event EventHandler<CommandEventArgs> CommandExecuted;

		#endregion

		#region Private fields required for singleton pattern

		/// <summary>
		/// Set only by GetInstance(ServiceContainer) and returned by both GetInstance overloads.
		/// </summary>
		private static DAMWrapper _damWrapper = null;
		/// <summary>
		/// Set by WaitForCompleteScan once the elapsed time passes TIME_OUT; setting it also ends
		/// that method's loop.
		/// </summary>
		private bool _timeout = false;
		/// <summary>
		/// Counts interface-search-end events, incremented under _sync by
		/// dam_EvSearchNetworkInterfaceEnd; WaitForCompleteScan waits until it reaches
		/// _numNetToScan.
		/// </summary>
		private int _countNetScanEnd;
		private int _numNetToScan;
		/// <summary>
		/// Guards the event-driven increments of _countNetScanEnd and _instrumentScanEndCount.
		/// </summary>
		private object _sync = new object();
		/// <summary>
		/// Null after construction; every method that forwards to the server needs it assigned
		/// first.
		/// </summary>
		private DAMSERVERLib.DAMClass _dam;
		/// <summary>
		/// Filled by dam_EvNetworkInterfaceFound; NetworksAssociationDamAndDb matches these entries
		/// to container networks by InterfacePort.
		/// </summary>
		private IList<PhysicalNetwork> _networksDAM; //networks from DAM
		/// <summary>
		/// Clones of the networks being scanned; dam_EvInstrument adds discovered devices to the
		/// clone with the matching handle, and the Scan methods return these clones.
		/// </summary>
		private IList<PhysicalNetwork> _networksScanDAM; //networks from DAM
		/// <summary>
		/// When this reaches the number of scanned networks, dam_EvScanInstrumentsEnd clears
		/// _waitScanComplete and resets it, releasing WaitNetworksScanComplete.
		/// </summary>
		private int _instrumentScanEndCount = 0;
		private bool _waitScanComplete = false;
		/// <summary>
		/// Highest device and network Ids handed out; new objects take the pre-incremented value,
		/// and CalculateNextIDs reseeds both from the container.
		/// </summary>
		private int _deviceIdCount;
		private int _networkIdCount;
		private LicencePermissions _licencePermissions;
		/// <summary>
		/// Maps a server handle to a port number; numbers below 1000 are COM port numbers, and 1001
		/// to 1030 stand for the LanAdapterAddress01 to 30 settings.
		/// </summary>
		private Dictionary<Int32, Int32> _handleComLink;
		/// <summary>
		/// Reverse map from port number to handle, used by InvokeStartNetworkScan to find the
		/// handle of a network's COMPort.
		/// </summary>
		private Dictionary<Int32, Int32> _comHandleLink;
		/// <summary>
		/// Keyed 0 to 5 by InitializeAdapterProfiles; every lookup by profile number throws
		/// KeyNotFoundException for any other key.
		/// </summary>
		private Dictionary<int, AdapterProfile> _adapterProfiles;
		private ServiceContainer _serviceContainer;
		/// <summary>
		/// Exposed read-only through DisableAcqusition.
		/// </summary>
		private bool _disableAcquistion = false;
		/// <summary>
		/// One remote display buffer per "handle|address" key: StartRVD creates it, dam_Pe01 fills
		/// it, GetDisplayRVDBuffer reads it and StopRVD removes it.
		/// </summary>
		private Dictionary<string, byte[]> _displayBuffers;
		/// <summary>
		/// Taken by dam_Pe01 while it copies incoming bytes into a display buffer.
		/// </summary>
		private readonly object _syncDisplayBuffer = new object();

		#endregion

		#region Singleton

        /// <summary>
        /// Throws until the overload that takes a container has created the instance.
        /// </summary>
        public static DAMWrapper GetInstance()
		{
			if (_damWrapper == null)
			{
				throw new Exception("Call GetInstance with complete parameters first");
			}
			return _damWrapper;
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="serviceContainer"></param>
        /// <returns></returns>
        public static DAMWrapper GetInstance(ServiceContainer serviceContainer)
		{
			// The first call creates and initialises the instance with the container; later calls
			// ignore their argument and return the same instance.
			if (_damWrapper == null)
			{
				_damWrapper = new DAMWrapper();
				_damWrapper.Init(serviceContainer);
			}
			return _damWrapper;
		}

		/// <summary>
		/// Initializes the collections and the default licence values
		/// </summary>
		public DAMWrapper() //Singleton
		{
			// Only the collections below are created here; the scan list, container and display
			// buffers are not assigned in the constructor.
			_dam = null;
			_networksDAM = new List<PhysicalNetwork>();
			_licencePermissions = new LicencePermissions();
			_handleComLink = new Dictionary<Int32, Int32>();
			_comHandleLink = new Dictionary<Int32, Int32>();
			_adapterProfiles = new Dictionary<int, AdapterProfile>();
			// The defaults leave DemoMode true and MaxInstrumentCount at zero until
			// ReadLicencePermissions overwrites them from the server.
			this.SetLicenceDefaultValues();
		}

		#endregion
		/// <summary>
		/// Cache of the last successful GetParametersInfo result. It is keyed only by serial code
		/// and instrument address, and -1 means nothing is cached.
		/// </summary>
		private int _cachedSerialCode = -1;
		private int _cachedInstrAddress = -1;
		private Array _cachedParametersAux = null;
		#region Public Methods

		/// <summary>
		/// ConfigAndStartAcquisition
		/// </summary>
        public void ConfigAndStartAcquisition()
		{
			Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			// First pass: for each network with a non-negative handle, collect the resource
			// definitions of all its devices and give them to the server as the acquisition list.
			foreach (PhysicalNetwork net in _serviceContainer.Networks)
			{
				ArrayList udtResourcesDef = new ArrayList();
				if (net.Handle >= 0)
				{
					foreach (PhysicalDevice device in net.Devices)
						udtResourcesDef.AddRange((ICollection)this.GetUDTResourceDefinitions(device.NetworkAddress, device.Resources));

					// ToArray with the COM struct type produces the typed array that
					// AcquisitionConfig takes by reference.
					Array udtResourceDefinitions = udtResourcesDef.ToArray(typeof(DAMSERVERLib.UDTResourceDefinition));
					// The handle test repeats the outer one, so only an empty definition list
					// skips the configuration call.
					if (udtResourceDefinitions.Length > 0 && net.Handle >= 0)
					{
						_dam.AcquisitionConfig(net.Handle, DAMSERVERLib.DAM_RES_OPER.RES_AT_LIST_SET, ref udtResourceDefinitions);
					}
				}
			}

			// Acquisition starts only after every network has been configured; negative handles
			// are skipped in both passes.
			foreach(PhysicalNetwork net in _serviceContainer.Networks)
			{
				if(net.Handle >= 0)
				{
					_dam.StartAcquisition(net.Handle);
				}
			}
			Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
		} //ConfigAndStartAcquisition()

		/// <summary>
		/// StopAcquisition
		/// </summary>
        public void StopAcquisition()
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				
				// Every container network is stopped, with no test for a negative handle. The
				// first failure is traced and rethrown as DAMException, which leaves the remaining
				// networks running.
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					_dam.StopAcquisition(net.Handle);
					Tracer.Trace(TraceLevel.Verbose, this, string.Format("StopAcquisition() - Stopped Acq on handle={0} ", net.Handle));
				}

				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //StopAcquisition()

		/// <summary>
		/// GetParametersTable
		/// </summary>
		/// <param name="serialCode"></param>
		/// <param name="instrAddress"></param>
		/// <param name="microFamily"></param>
		/// <param name="modelCode"></param>
		/// <param name="fwRelease"></param>
		/// <returns></returns>
        public Collection<Parameters4Service> GetParametersTable(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease)
		{
			int handle = -1;
			string deviceMnemonic, category;
			Array categoryLabels;
			DAMSERVERLib.UDTTargetModel target = new DAMSERVERLib.UDTTargetModel();
			Array parameters;
			Collection<Parameters4Service> pTableList = new Collection<Parameters4Service>(); //parameter table //Net45

			// The 16-bit family, model and firmware codes are split into high and low bytes;
			// family 1234 gives msb 4 (1234/256) and lsb 210 (1234%256).
			target.address = instrAddress;
			target.family_msb = microFamily / 256;
			target.family_lsb = microFamily % 256;
			target.device_code_msb = modelCode / 256;
			target.device_code_lsb = modelCode % 256;
			target.version_msb = fwRelease / 256;
			target.version_lsb = fwRelease % 256;

			try
			{
				// GetHandle throws when the server fails or leaves the handle at -1; the exception
				// is wrapped again with this method's name.
				handle = this.GetHandle(serialCode);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetHandle", excp);
			}

			// RET_ERROR from the model lookup throws. RET_UNKNOWN or an empty mnemonic returns the
			// still-empty table instead.
			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.GetModelInfo(ref target, out deviceMnemonic, out category, out categoryLabels);
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
			}

			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_UNKNOWN || string.IsNullOrEmpty(deviceMnemonic))
				return pTableList;
            
			DAMSERVERLib.DAM_RETURN_CODE ret2 = DAMSERVERLib.DAM_RETURN_CODE.RET_OK;
			try
			{
				// A repeat call for the same serial code and address reads the cached array and
				// skips GetParametersInfo, so ret2 stays RET_OK.
				if (_cachedSerialCode == serialCode && _cachedInstrAddress == instrAddress)
                {
                    Tracer.Trace(TraceLevel.Verbose, "Before get parametersAux from the cache");
                    parameters = (DAMSERVERLib.UDTParamInfo[])_cachedParametersAux;
                    Tracer.Trace(TraceLevel.Verbose, "After get parametersAux from the cache");
                }
				else
				{
                    Tracer.Trace(TraceLevel.Verbose, "Before _dam.GetParametersInfo");
                    // Only a RET_OK result is cached; any other code leaves the previous cache in
                    // place.
                    ret2 = _dam.GetParametersInfo(handle, ref target, 0, out parameters);
					if (ret2 == DAMSERVERLib.DAM_RETURN_CODE.RET_OK)
					{
						_cachedSerialCode = serialCode;
						_cachedInstrAddress = instrAddress;
						_cachedParametersAux = parameters;
						Tracer.Trace(TraceLevel.Verbose, string.Format("_cachedSerialCode={0}", _cachedSerialCode));
						Tracer.Trace(TraceLevel.Verbose, string.Format("_cachedInstrAddress={0}", _cachedInstrAddress));
						Tracer.Trace(TraceLevel.Verbose, string.Format("_cachedParametersAux.Count={0}", _cachedParametersAux.Length));
					}
                    Tracer.Trace(TraceLevel.Verbose, "After _dam.GetParametersInfo");
                }
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetParametersInfo", excp);
			}

			// Return code 4 from GetParametersInfo is raised as an error; other non-OK codes fall
			// through to the conversion below.
			if (ret2 == (DAMSERVERLib.DAM_RETURN_CODE)4)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
			}

			DAMSERVERLib.UDTParamInfo[] parametros =
				(DAMSERVERLib.UDTParamInfo[])parameters;
            Tracer.Trace(TraceLevel.Verbose, "Before foreach (UDTParamInfo param in parameters)");
			// Each server entry becomes one Parameters4Service row, in the order the server
			// returned them.
			foreach (DAMSERVERLib.UDTParamInfo param in parametros)
			{
				Parameters4Service p = new Parameters4Service();
				p.ParamDescription = string.Empty;
				p.ParamID = param.id;
				p.ParamLabel = param.tag;
				// A limit is taken from its tag text when its type is DAM_VAL_TAG and from its
				// numeric value as a string otherwise; unit and type are stored as their enum
				// text.
				if (param.max_type == DAMSERVERLib.DAM_VAL.DAM_VAL_TAG)
					p.ParamMax = param.max_tag;
				else
					p.ParamMax = param.max_val.ToString();
				if (param.min_type == DAMSERVERLib.DAM_VAL.DAM_VAL_TAG)
					p.ParamMin = param.min_tag;
				else
					p.ParamMin = param.min_val.ToString();
				p.ParamUnit = param.um.ToString();
				p.ParamDecPos = param.dec_point_pos;
				p.ParamType = param.type.ToString();
				pTableList.Add(p);
			}
            Tracer.Trace(TraceLevel.Verbose, "After foreach (UDTParamInfo param in parameters)");
			return pTableList;
		} //GetParametersTable().

		/// <summary>
		/// GetResourceValueSync
		/// </summary>
		/// <param name="serialCode"></param>
		/// <param name="instrAddress"></param>
		/// <param name="microFamily"></param>
		/// <param name="modelCode"></param>
		/// <param name="fwRelease"></param>
		/// <param name="resourceId"></param>
		/// <returns></returns>
        public List<DamResourceValue4Service> GetResourceValueSync(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int resourceId)
		{
			// The arguments are traced on entry. The target model is built as in
			// GetParametersTable and serves only the GetModelInfo check; the read itself uses the
			// handle and address.
			object[] argumentos = { serialCode, instrAddress, microFamily, modelCode, fwRelease, resourceId };
			Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, argumentos);

			int handle = -1;
			string deviceMnemonic, category;
			Array categoryLabels;
			DAMSERVERLib.UDTTargetModel target = new DAMSERVERLib.UDTTargetModel();
            Collection<CdmValue4Service> cdmValueList = new Collection<CdmValue4Service>(); //Net45

			target.address = instrAddress;
			target.family_msb = microFamily / 256;
			target.family_lsb = microFamily % 256;
			target.device_code_msb = modelCode / 256;
			target.device_code_lsb = modelCode % 256;
			target.version_msb = fwRelease / 256;
			target.version_lsb = fwRelease % 256;

			try
			{
				handle = this.GetHandle(serialCode);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetHandle", excp);
			}

			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.GetModelInfo(ref target, out deviceMnemonic, out category, out categoryLabels);
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetModelInfo");
			}



			//get resource type by its id
			int resourceType = 0;
            // The resource type comes from the first container resource with a matching Id. If
            // none matches it stays 0, which is RES_TYPE_UNDEFINED.
            foreach (var res in _serviceContainer.Resources)
			{
				if(res.Id.Equals(resourceId))
				{
					resourceType = res.ResourceType;
					break;
				}
			}
			
			Tracer.Trace(TraceLevel.Verbose, string.Format("resourceType: {0}", resourceType));
			
			Array values;
			try
			{
                // Convert.ToByte throws OverflowException for addresses outside 0 to 255; the
                // catch wraps that in DAMException.
                byte addressToGetResource = System.Convert.ToByte(instrAddress);
				_dam.GetResourcesValueSync(handle, addressToGetResource, (DAMSERVERLib.DAM_RESOURCE_TYPE)resourceType, out values);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetStatesValueSync", excp);
			}

			// The server array is cast to float[], and each value is widened to double when
			// stored.
			float[] localValues = (float[])values;
            List<DamResourceValue4Service> damValList = new List<DamResourceValue4Service>();//.Net45
			DateTime dt = DateTime.Now;
			int vVal = 0;

            // Values are paired with resources by position. The n-th resource of the requested
            // type on the device at this address gets the n-th value, and all share one timestamp.
            // For resources A (state), B (alarm) and C (state) with values [1, 0], A gets 1 and C
            // gets 0. There must be at least as many values as matching resources, or the indexing
            // throws.
            foreach (var net in _serviceContainer.Networks)
			{
				if (net.Handle == handle)
				{
                    foreach (var dev in net.Devices)
					{
						if (dev.NetworkAddressNumber.Equals(instrAddress))
						{
                            foreach (var res in dev.Resources)
							{
								if(res.ResourceType.Equals(resourceType))
								{
									damValList.Add(new DamResourceValue4Service(res.Id, (double)localValues[vVal], dt));
									vVal++;
								}
							}
						} // if (dev.NetworkAddressNumber.Equals(instrAddress))
					} //foreach (PhysicalDevice dev in net.Devices)
				} // if (net.Handle == handle)
			} // foreach (PhysicalNetwork net in _serviceContainer.Networks)
    
			Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, damValList.Count);
			return damValList;
		} //GetResourceValueSync().

		/// <summary>
		/// GetHandleFromSerialCode
		/// </summary>
		/// <param name="interfacePort"></param>
		/// <returns></returns>
        public int GetHandleFromSerialCode(string interfacePort)
		{
			// Parses the port text as a serial code. Only InvalidOperationException becomes -1;
			// other exceptions, including parse failures, reach the caller.
			try
			{
				return this.GetHandle(Convert.ToInt32(interfacePort));
			}
			catch (InvalidOperationException) { return -1; }
		} //GetHandleFromSerialCode(...).

		/// <summary>
		/// GetSerialCode
		/// </summary>
		/// <param name="handle"></param>
		/// <returns></returns>
        public int GetSerialCode(int handle)
		{
			int serialCode = -1;

			// Reverse of GetHandle: both a server error and a serial code left at -1 throw
			// DAMException.
			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.GetSerialCodeFromHandle(handle, ref serialCode);
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Error calling GetSerialCodeFromHandle");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error calling GetSerialCodeFromHandle");
			}

			if (serialCode == -1)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Cannot get network serialCode");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Cannot get network serialCode");
			}

			return serialCode;
		} //GetSerialCode(...)

		/// <summary>
		/// GetParameterValue
		/// </summary>
		/// <param name="serialCode"></param>
		/// <param name="instrAddress"></param>
		/// <param name="microFamily"></param>
		/// <param name="modelCode"></param>
		/// <param name="fwRelease"></param>
		/// <param name="paramID"></param>
		/// <returns></returns>
        public object GetParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID)
		{
			int handle = -1;
			object valueRead = null;

			// No local try here, so handle failures surface as the DAMException thrown by
			// GetHandle.
			handle = this.GetHandle(serialCode);
			DAMSERVERLib.UDTInstrumentInfo instrInfo = this.BuildInstrumentInfo(instrAddress, microFamily, modelCode, fwRelease);
			// Only RET_ERROR counts as a failure; any other code returns whatever valueRead holds,
			// which can still be null.
			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.ReadSingleParameter(handle, ref instrInfo, paramID, ref valueRead);
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " ReadSingleParameter");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " ReadSingleParameter");
			}

			return valueRead;
		} //GetParameterValue(...).

		/// <summary>
		/// WriteParameterValue
		/// </summary>
		/// <param name="serialCode"></param>
		/// <param name="instrAddress"></param>
		/// <param name="microFamily"></param>
		/// <param name="modelCode"></param>
		/// <param name="fwRelease"></param>
		/// <param name="paramID"></param>
		/// <param name="value"></param>
        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, int paramID, object value)
		{
			int handle = -1;
			handle = this.GetHandle(serialCode);
			DAMSERVERLib.UDTInstrumentInfo instrInfo = this.BuildInstrumentInfo(instrAddress, microFamily, modelCode, fwRelease);
			Tracer.Trace(TraceLevel.Verbose, "Before _dam.WriteSingleParameter");
			// The value is passed by reference as an object; as with reads, only RET_ERROR raises.
			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.WriteSingleParameter(handle, ref instrInfo, paramID, ref value);
            Tracer.Trace(TraceLevel.Verbose, "After _dam.WriteSingleParameter");
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name + " Error: WriteSingleParameter");
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Error: WriteSingleParameter");
			}
		} //WriteParameterValue(...)

		/// <summary>
		/// ExecuteNetworkCommand
		/// </summary>
		/// <param name="networkDTOSelected"></param>
		/// <param name="instrumentsDTOselected"></param>
		/// <param name="cmd"></param>
        public void ExecuteNetworkCommand(NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, networkDTOSelected, instrumentsDTOselected, cmd);
				int handle = -1;
				// cmd[0] is parsed as the numeric command code and cmd[1] as its integer
				// parameter; a shorter array or non-numeric text throws and is wrapped in
				// DAMException.
				int serialCode = Convert.ToInt32(networkDTOSelected.InterfacePort);
				handle = this.GetHandle(serialCode);
				DAMSERVERLib.DAM_NETWORK_COMMAND cmdByte = (DAMSERVERLib.DAM_NETWORK_COMMAND)Convert.ToInt32(cmd[0]);
				int cmdParam = Convert.ToInt32(cmd[1]);
				// The same command goes to each selected instrument in turn. The return code is
				// not inspected, and an exception on one instrument stops the rest.
				foreach (InstrumentDTO4Service inst in instrumentsDTOselected)
				{
					byte instrAddress = Convert.ToByte(inst.NetworkAddressNumber);
					_dam.NetworkCommand(handle, instrAddress, cmdByte, cmdParam);
				}
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ExecuteNetworkCommand(...)


		/// <summary>
		/// ExecuteNetworkExtendedCommand
		/// </summary>
		/// <param Name="networkDTOSelected"></param>
		/// <param Name="instrumentsDTOselected"></param>
		/// <param Name="cmd"></param>
        public void ExecuteNetworkExtendedCommand(NetworkDTO4Service networkDTOSelected, Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, networkDTOSelected, instrumentsDTOselected, cmd);
				int serialCode = Convert.ToInt32(networkDTOSelected.InterfacePort);
				int handle = this.GetHandle(serialCode);
				// The extended command value is passed as unparsed text; otherwise the flow
				// matches ExecuteNetworkCommand.
				DAMSERVERLib.DAM_COMMAND_EXT cmdExtName = (DAMSERVERLib.DAM_COMMAND_EXT)Convert.ToInt32(cmd[0]);
				string cmdExtValue = cmd[1];
				foreach (InstrumentDTO4Service inst in instrumentsDTOselected)
				{
					Byte instrAddress;
					instrAddress = Convert.ToByte(inst.NetworkAddressNumber);
					_dam.NetworkCommandExt(handle, instrAddress, cmdExtName, cmdExtValue);
				}
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ExecuteNetworkExtendedCommand(...)

		/// <summary>
		/// GetExtendedCommands
		/// </summary>
		/// <param Name="networkDTOSelected"></param>
		/// <param Name="instrumentChecked"></param>
		/// <param Name="cmdList"></param>
        public void GetExtendedCommands(NetworkDTO4Service networkDTOSelected, InstrumentDTO4Service instrumentChecked, out Array cmdList)
		{
			int handle = -1;
			int serialCode = Convert.ToInt32(networkDTOSelected.InterfacePort);
			handle = this.GetHandle(serialCode);
			Byte instrAddress = Convert.ToByte(instrumentChecked.NetworkAddressNumber);
			// Only the given instrument's address is queried; the server fills cmdList directly,
			// and failures are not wrapped.
			_dam.GetNetworkCommandExt(handle, instrAddress, out cmdList);
		} //.GetExtendedCommands(...)

		/// <summary>
		/// GetDotNetType
		/// </summary>
		/// <param name="damType"></param>
		/// <returns></returns>
        public Type GetDotNetType(string damType)
		{
			// Enum.Parse accepts a DAM_TYPE member name or its number as text and throws for
			// anything else. Byte, two-state and char map to UInt16, real to Double, string to
			// String, and every other type to Int16.
			switch ((DAMSERVERLib.DAM_TYPE)Enum.Parse(typeof(DAMSERVERLib.DAM_TYPE), damType))
			{
				case DAMSERVERLib.DAM_TYPE.DAM_TYPE_BYTE:
				case DAMSERVERLib.DAM_TYPE.DAM_TYPE_TWOSTATE:
				case DAMSERVERLib.DAM_TYPE.DAM_TYPE_CHAR:
					return typeof(System.UInt16);
				case DAMSERVERLib.DAM_TYPE.DAM_TYPE_REAL:
					return typeof(System.Double);
				case DAMSERVERLib.DAM_TYPE.DAM_TYPE_STRING:
					return typeof(System.String);
				default:
					return typeof(System.Int16);
			}
		} //GetDotNetType()

		/// <summary>
		/// GetDisplayRVDBuffer
		/// </summary>
		/// <param name="networkHandle"></param>
		/// <param name="address"></param>
		/// <returns></returns>
        public byte[] GetDisplayRVDBuffer(int networkHandle, int address)
		{
			string key = this.GetRvdKey(networkHandle, address);
			// An unknown key yields a blank 80-byte array that is not stored, so later updates
			// never reach it.
			return _displayBuffers.ContainsKey(key) ? _displayBuffers[key] : new byte[80];
		}

		/// <summary>
		/// LicencePermissions
		/// </summary>
		/// <returns></returns>
        public LicencePermissions LicencePermissions
		{
			get { return _licencePermissions; }
		} //LicencePermissions

		/// <summary>
		/// DisableAcqusition
		/// </summary>
		public bool DisableAcqusition
		{
			get
			{
				return _disableAcquistion;
			}
		} //DisableAcqusition

		/// <summary>
		/// GetMaxDevicesPermitted
		/// </summary>
		/// <returns></returns>
        public int GetMaxDevicesPermitted()
		{
			// Zero until ReadLicencePermissions has run; dam_EvInstrument uses this value as the
			// per-network device cap.
			return _licencePermissions.MaxInstrumentCount;
		} //GetMaxDevicesPermitted()

		/// <summary>
		/// ScanNetwork
		/// </summary>
		/// <param name="interfacePort"></param>
		/// <returns></returns>
        public PhysicalNetwork ScanNetwork(int interfacePort)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, null);

				// Only the first container network on this port with status Selected or Shared is
				// cloned. The clone, not the container object, collects the scan results.
				_networksScanDAM = new List<PhysicalNetwork>();
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					if (net.InterfacePort == interfacePort
						&& (net.Status == PhysicalNetworkStatus.Selected || net.Status == PhysicalNetworkStatus.Shared))
					{
						_networksScanDAM.Add((PhysicalNetwork)net.Clone(false));
						break;
					}
				}

				// With no eligible network a PlantException is thrown, and the outer catch wraps
				// it in DAMException.
				if (_networksScanDAM.Count == 0)
				{
					ErrorItem errItem = EnglishMessageConstants.NO_NETWORK_TO_SCAN;
					throw new PlantException(new Exception(errItem.Get()));
				}

				// The flag is set before the scan starts, so an early scan-end event that clears
				// it is not overwritten afterwards.
				_waitScanComplete = true;

				foreach(PhysicalNetwork net in _networksScanDAM)
				{
					if (net.InterfacePort == interfacePort)
					{
						this.InvokeStartNetworkScan(net);
						break;
					}
				}
				// Blocks until dam_EvScanInstrumentsEnd clears the flag, then registers the found
				// devices with the server and reads their resources.
				this.WaitNetworksScanComplete();
				this.GetAllResourcesFromDAM();

				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				// At most one network was added above, so this returns that clone.
				return _networksScanDAM.Count == 1 ? _networksScanDAM[0] : null;
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ScanNetwork(...)

		/// <summary>
		/// ScanNetworks
		/// </summary>
		/// <param name="networks"></param>
		/// <returns></returns>
        public IList<PhysicalNetwork> ScanNetworks(IList<PhysicalNetwork> networks)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, null);

				// Every Selected or Shared network in the argument is cloned and scanned,
				// regardless of port.
				_networksScanDAM = new List<PhysicalNetwork>();
				foreach (PhysicalNetwork net in networks)
				{
					if (net.Status == PhysicalNetworkStatus.Selected || net.Status == PhysicalNetworkStatus.Shared)
					{
						_networksScanDAM.Add((PhysicalNetwork)net.Clone(false));
					}
				}

				if (_networksScanDAM.Count == 0)
				{
					ErrorItem errItem = EnglishMessageConstants.NO_NETWORK_TO_SCAN;
					throw new PlantException(new Exception(errItem.Get()));
				}

				_waitScanComplete = true;
				
				foreach(PhysicalNetwork net in _networksScanDAM)
				{
                    // A network without a scan profile uses profile 0. The profile is copied into
                    // a new AdapterProfile, so the clone gets its own instance; an unknown profile
                    // number throws KeyNotFoundException.
                    int profile = net.ScanAdapterProfile != null ? net.ScanAdapterProfile.Id : 0;

                    net.ScanAdapterProfile =
                        new AdapterProfile(
                            this._adapterProfiles[profile].Id,
                            this._adapterProfiles[profile].Retry,
                            this._adapterProfiles[profile].FactorsString);
					InvokeStartNetworkScan(net);

					// The chosen profile is saved under a key such as PROFILE_Bus_12345
					// (description, then port). NetworksAssociationDamAndDb and
					// dam_EvNetworkInterfaceFound read that key back.
					string key = "PROFILE_" + net.Description + "_" + net.InterfacePort.ToString("0");
					this.UpdateGenericSetting(key, profile.ToString());
				}
				// All scans are started before this single wait, so _instrumentScanEndCount has to
				// reach the number of scanned networks before it returns.
				WaitNetworksScanComplete();
				GetAllResourcesFromDAM();
				
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				return _networksScanDAM;
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ScanNetworks(...)

		/// <summary>
		/// ScanNetworkWithParameters
		/// </summary>
        public PhysicalNetwork ScanNetworkWithParameters(int interfacePort, int startFamily, int endFamily, int startAddress, int endAddress, FieldBusCommunicationSettings fieldBusCommunicationSettings)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, null);

				// Selection is the same as in ScanNetwork, but the family and address ranges and
				// the communication profile come from the arguments.
				_networksScanDAM = new List<PhysicalNetwork>();
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					if (net.InterfacePort == interfacePort && (net.Status == PhysicalNetworkStatus.Selected || net.Status == PhysicalNetworkStatus.Shared))
					{
						_networksScanDAM.Add((PhysicalNetwork)net.Clone(false));
						break;
					}
				}

				if (_networksScanDAM.Count == 0)
				{
					ErrorItem errItem = EnglishMessageConstants.NO_NETWORK_TO_SCAN;
					throw new PlantException(new Exception(errItem.Get()));
				}

				_waitScanComplete = true;
				foreach (PhysicalNetwork net in _networksScanDAM)
				{
					if (net.InterfacePort != interfacePort)
						continue;

					// Convert.ToInt16 throws OverflowException for values outside the Int16 range.
					// The limits are set on the clone before InvokeStartNetworkScan reads them.
					net.StartFamily = Convert.ToInt16(startFamily);
					net.EndFamily = Convert.ToInt16(endFamily);
					net.StartAddress = Convert.ToInt16(startAddress);
					net.EndAddress = Convert.ToInt16(endAddress);
					// The enum's numeric value doubles as the profile key, so it must be one of 0
					// to 5.
					net.ScanAdapterProfile =
						new AdapterProfile(
						this._adapterProfiles[(int)fieldBusCommunicationSettings].Id,
						this._adapterProfiles[(int)fieldBusCommunicationSettings].Retry,
						this._adapterProfiles[(int)fieldBusCommunicationSettings].FactorsString);

					InvokeStartNetworkScan(net);

					string key = "PROFILE_" + net.Description + "_" + net.InterfacePort.ToString("0");
					// Saved as the enum's number, matching the Convert.ToInt32 read of PROFILE_
					// settings elsewhere.
					this.UpdateGenericSetting(key, ((int)fieldBusCommunicationSettings).ToString());
					break;
				}
				WaitNetworksScanComplete();
				GetAllResourcesFromDAM();

				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				return _networksScanDAM.Count == 1 ? _networksScanDAM[0] : null;
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ScanNetworkWithParameters(...)

		/// <summary>
		/// WaitNetworksScanComplete
		/// </summary>
        public void WaitNetworksScanComplete()
		{
			// Polls every 100 ms with no time limit and returns only once dam_EvScanInstrumentsEnd
			// has cleared the flag.
			while (_waitScanComplete)
			{
				Thread.Sleep(100);
			}
		} //WaitNetworksScanComplete()

		/// <summary>
		/// GetAllResourcesFromDAM
		/// </summary>
        public void GetAllResourcesFromDAM()
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, null);
				// Clears the server's instrument lists for the scanned handles and then re-adds
				// each found device; devices the server rejects are marked InstrumentUnknown.
				ResetInstrumentList(_networksScanDAM);
				CreateInstrumentsList(true, _networksScanDAM);
				foreach (PhysicalNetwork net in _networksScanDAM)
				{
					foreach (PhysicalDevice device in net.Devices)
					{
						// Unknown devices get neither an I/O configuration call nor any resources.
						if (device.InstrumentUnknown)
							continue;
						Array dig, anag, measureUnits, resolutions, alarms, states;
						// The server returns parallel arrays. dig and anag hold one armed flag per
						// channel, measureUnits and resolutions are indexed like anag, and alarms
						// and states list codes.
						_dam.GetIoConfiguration(net.Handle, (byte)device.NetworkAddressNumber, out dig, out anag, out measureUnits, out resolutions, out alarms, out states);

						// The index i counts every slot, armed or not, so ResourceIndex and the
						// name keep the hardware position. For anag [1, 0, 1], resources get
						// indexes 0 and 2 and names ending in 1 and 3.
						if (anag != null && anag.Length > 0)
						{
							int i = 0;
							foreach (byte armed in anag)
							{
								if (armed == 1)
								{
									PhysicalResource resource = new PhysicalResource();
									resource.DeviceCode = device.DeviceCode;
									resource.Device = device;
									resource.ResourceIndex = i;
									resource.ResourceType = (int)PhysicalResourceType.RES_TYPE_ANAG_INPUT;
									resource.MeasureUnitId = Convert.ToInt32(measureUnits.GetValue(i));
									resource.ResolutionId = Convert.ToInt32(resolutions.GetValue(i));
									// Every new resource defaults to AcqFrequency 5, which
									// GetUDTResourceDefinitions later sends as sample_time.
									resource.AcqFrequency = 5;
									resource.AlarmStateCode = 0;
									// The name is the localized analogue label followed by the
									// 1-based channel number.
									resource.Name = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), (int)DictionaryType.Fix, (int)MessageId.RESOURCE_ANALOGUE) + (i + 1).ToString();
									device.Resources.Add(resource);
								}
								i++;
							}
						}

						if (dig != null && dig.Length > 0)
						{
							int i = 0;
							foreach (byte armed in dig)
							{
								if (armed == 1)
								{
									PhysicalResource resource = new PhysicalResource();
									resource.DeviceCode = device.DeviceCode;
									resource.Device = device;
									resource.ResourceIndex = i;
									resource.ResourceType = (int)PhysicalResourceType.RES_TYPE_DIG_INPUT;
									resource.MeasureUnitId = 0;
									resource.ResolutionId = 0;
									resource.AcqFrequency = 5;
									resource.AlarmStateCode = 0;
                                    resource.Name = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), (int)DictionaryType.Fix, (int)MessageId.RESOURCE_DIGITAL) + (i + 1).ToString();
									device.Resources.Add(resource);
								}
								i++;
							}
						}

						// Every alarm code becomes a resource, since there is no armed flag. The
						// code is stored both as AlarmStateCode and as ResourceCode.
						if (alarms != null && alarms.Length > 0)
						{
							int i = 0;
							foreach (int alarmType in alarms)
							{
								PhysicalResource resource = new PhysicalResource();
								resource.DeviceCode = device.DeviceCode;
								resource.Device = device;
								resource.ResourceIndex = i;
								resource.ResourceType = (int)PhysicalResourceType.RES_TYPE_ALARM;
								resource.MeasureUnitId = 0;
								resource.ResolutionId = 0;
								resource.AcqFrequency = 5;
								resource.AlarmStateCode = Convert.ToInt32(alarms.GetValue(i));
								try
								{
									// A code missing from AlarmsDictionary, or any other lookup
									// error, falls back to the numeric code as the name and is
									// traced, so one bad code does not end the scan.
									resource.Name = this._serviceContainer.AlarmsDictionary[resource.AlarmStateCode].Description;
								}
								catch (Exception error)
								{
									resource.Name = resource.AlarmStateCode.ToString();
									Tracer.Trace(TraceLevel.Verbose, "Device: " + device.DescriptionComplete + " has AlarmCode: " + resource.AlarmStateCode + " <=======|");
									Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, error);
								}
								resource.ResourceCode = resource.AlarmStateCode;
								device.Resources.Add(resource);
								i++;
							}
						}

						// States follow the same rules as alarms, with names from
						// StatesDictionary.
						if (states != null && states.Length > 0)
						{
							int i = 0;
							foreach (int stateType in states)
							{
								PhysicalResource resource = new PhysicalResource();
								resource.DeviceCode = device.DeviceCode;
								resource.Device = device;
								resource.ResourceIndex = i;
								resource.ResourceType = (int)PhysicalResourceType.RES_TYPE_STATE;
								resource.MeasureUnitId = 0;
								resource.ResolutionId = 0;
								resource.AcqFrequency = 5;
								resource.AlarmStateCode = Convert.ToInt32(states.GetValue(i));
								try
								{
									resource.Name = this._serviceContainer.StatesDictionary[resource.AlarmStateCode].Description;
								}
								catch (Exception error)
								{
									resource.Name = resource.AlarmStateCode.ToString();
									Tracer.Trace(TraceLevel.Verbose, "Device: " + device.DescriptionComplete + " has StateCode: " + resource.AlarmStateCode + " <=======|");
									Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, error);
								}
								resource.ResourceCode = resource.AlarmStateCode;
								device.Resources.Add(resource);
								i++;
							}
						}
					}
				}

				// After the resources are built, each device's own adapter profile is applied to
				// its network handle, with 100 ms between devices; networks without a handle are
				// skipped.
				foreach (PhysicalNetwork net in _networksScanDAM)
				{
					if (net.Handle != -1)
					{
						foreach (PhysicalDevice device in net.Devices)
						{
							this.ApplyAdapterProfileToDAM(net.Handle, device.AdapterProfile);
							System.Threading.Thread.Sleep(100);
						}
					}
				}

				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, null);
			}
			catch (COMException excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //GetAllResourcesFromDAM()

		/// <summary>
		/// ResetIDsCounter
		/// </summary>
        public void ResetIDsCounter()
		{
			// Restarts numbering, so the next network and the next device both get Id 1.
			_deviceIdCount = 0;
			_networkIdCount = 0;
		} //ResetIDsCounter()

		/// <summary>
		/// NetworksReAssociationDamAndDb
		/// </summary>
		/// <param name="networksDB"></param>
        public void NetworksReAssociationDamAndDb(IList<PhysicalNetwork> networksDB)
		{
			// Replaces the container's network list, then rematches the server interfaces and
			// reseeds the Id counters from the new list.
			_serviceContainer.Networks = networksDB;
			this.NetworksAssociationDamAndDb();
			this.CalculateNextIDs();
		}

		/// <summary>
		/// NetworksReAssociationDamAndDb
		/// </summary>
        public void NetworksReAssociationDamAndDb()
		{
			// Same as the overload above but keeps the current container list.
			this.NetworksAssociationDamAndDb();
			this.CalculateNextIDs();
		}

		/// <summary>
		/// StartRVD
		/// </summary>
		/// <param name="networkHandle"></param>
		/// <param name="address"></param>
		public void StartRVD(int networkHandle, int address)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);

				// Any existing buffer for the key is replaced by a blank 80-byte one before Pm02
				// is sent with the DOWN state, so dam_Pe01 has a target as soon as updates arrive.
				string key = this.GetRvdKey(networkHandle, address);
				if (_displayBuffers.ContainsKey(key))
				{
					_displayBuffers.Remove(key);
				}
				_displayBuffers.Add(key, new byte[80]);
				_dam.Pm02(networkHandle, Convert.ToByte(address), RVD_KEY_STATUS_DOWN, RVD_TIMEOUT);

				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (COMException excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //StartRVD()

		/// <summary>
		/// StopRVD
		/// </summary>
		/// <param name="networkHandle"></param>
		/// <param name="address"></param>
		public void StopRVD(int networkHandle, int address)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				// Pm02 with the UP state is sent before the buffer is removed; if that call
				// throws, the buffer stays in place.
				_dam.Pm02(networkHandle, Convert.ToByte(address), RVD_KEY_STATUS_UP, RVD_TIMEOUT);
				string key = this.GetRvdKey(networkHandle, address);
				if (_displayBuffers.ContainsKey(key))
				{
					_displayBuffers.Remove(key);
				}
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (COMException excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //StopRVD()

		/// <summary>
		/// PressButtonRVD
		/// </summary>
		/// <param name="networkHandle"></param>
		/// <param name="address"></param>
		/// <param name="buttonCode"></param>
        public void PressButtonRVD(int networkHandle, int address, int buttonCode)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				// Press and release differ only in the state passed to Pm01, so each press needs a
				// ReleaseButtonRVD with the same button code to send UP.
				_dam.Pm01(networkHandle, Convert.ToByte(address), buttonCode, RVD_KEY_STATUS_DOWN);
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (COMException excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //PressButtonRVD(...)

		/// <summary>
		/// ReleaseButtonRVD
		/// </summary>
		/// <param name="networkHandle"></param>
		/// <param name="address"></param>
		/// <param name="buttonCode"></param>
        public void ReleaseButtonRVD(int networkHandle, int address, int buttonCode)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
				// Sends the UP state for the button code, ending a press started by
				// PressButtonRVD.
				_dam.Pm01(networkHandle, Convert.ToByte(address), buttonCode, RVD_KEY_STATUS_UP);
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (COMException excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ReleaseButtonRVD(...)

		#endregion

		#region Private methods

		/// <summary>
		/// CalculateNextIDs
		/// </summary>
		/// <returns></returns>
		private int CalculateNextIDs()
		{
			try
			{
				// Seeds both counters with the highest existing Ids, so new objects continue above
				// them. For network Ids 2 and 5, the next found interface gets 6; empty lists
				// leave both counters at 0.
				_networkIdCount = 0;
				_deviceIdCount = 0;
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					if (net.Id > _networkIdCount)
					{
						_networkIdCount = net.Id;
					}
					foreach (PhysicalDevice dev in net.Devices)
					{
						if (dev.Id > _deviceIdCount)
						{
							_deviceIdCount = dev.Id;
						}
					}
				}
				// Returns the highest network Id; NetworksReAssociationDamAndDb ignores the value.
				return _networkIdCount;
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //CalculateNextIDs()

		/// <summary>
		/// InvokeStartNetworkScan
		/// </summary>
		/// <param name="network"></param>
		private void InvokeStartNetworkScan(PhysicalNetwork network)
		{
			try
			{
				// The handle comes from _comHandleLink by COM port, which throws
				// KeyNotFoundException for an unregistered port. The scan profile is applied
				// before the scan starts, and -1 (no profile) selects the default for the mask.
				this.SetNetworkAdapterProfile(_comHandleLink[network.COMPort], network.MskNumber, network.ScanAdapterProfile != null ? network.ScanAdapterProfile.Id : -1);
				_dam.ScanNetwork(_comHandleLink[network.COMPort], network.CompleteStartAddress, network.CompleteEndAddress);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //InvokeStartNetworkScan()

		/// <summary>
		/// Removes from the DAM the interfaces whose handles are not used by any network
		/// </summary>
		private void RemovePortNotUsedByDAM(Array handles)
		{
			// A handle is kept only if it is non-negative and belongs to a container network;
			// every other handle, including any negative one, is removed from the server.
			for (int i = 0; i < handles.Length; i++)
			{
				bool present = false;
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					if ((int)handles.GetValue(i) >= 0 && net.Handle == (int)handles.GetValue(i))
					{
						present = true;
						break;
					}
				}
				if (!present)
				{
					_dam.RemoveInterface((int)handles.GetValue(i));
					Tracer.Trace(TraceLevel.Verbose, this, MethodBase.GetCurrentMethod().Name + " RemoveInterface: " + handles.GetValue(i));
				}
			}
		} //RemovePortNotUsedByDAM(...)

		/// <summary>
		/// ResetInstrumentList
		/// </summary>
		/// <param name="networksFromScan"></param>
		private void ResetInstrumentList(IList<PhysicalNetwork> networksFromScan)
		{
			foreach (PhysicalNetwork net in networksFromScan)
			{
				// Clears the server-side instrument list of every listed network, including those
				// whose handle is -1.
				_dam.ResetInstrumentsList(net.Handle);
			}
		} //ResetInstrumentList(...)

		/// <summary>
		/// CreateInstrumentsList
		/// </summary>
		/// <param name="NetScan"></param>
		/// <param name="networksFromScan"></param>
		private void CreateInstrumentsList(bool NetScan, IList<PhysicalNetwork> networksFromScan)
		{
			try
			{
				Tracer.Entering(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name, NetScan);
				foreach (PhysicalNetwork net in networksFromScan)
				{
					// Networks without a handle are skipped. AddInstrument failures are caught per
					// device and mark that device unknown, so the remaining devices are still
					// registered.
					if (net.Handle != -1)
					{
						foreach (PhysicalDevice device in net.Devices)
						{
							DAMSERVERLib.UDTInstrumentInfo instrInfo = this.GetUDTInstrumentInfo(device);
							try
							{
                                _dam.AddInstrument(net.Handle, ref instrInfo);
                            }
							catch(Exception exc)
							{
								device.InstrumentUnknown = true;
								Tracer.Trace(TraceLevel.Error, this, string.Format("_dam.AddInstrument - handle: {0} - device: {1}", net.Handle, device.Name), exc);
							}
							
							// During a scan, known devices with MicroFamily 32764 take their
							// description from the server's model mnemonic, in the form
							// port:address mnemonic.
							if (NetScan && !device.InstrumentUnknown)
							{
								if (device.MicroFamily == 32764)
								{
									DAMSERVERLib.UDTTargetModel target;
									target = default(DAMSERVERLib.UDTTargetModel);
									target.address = device.NetworkAddressNumber;
									target.device_code_lsb = device.PoliCode % 256;
									target.device_code_msb = device.PoliCode / 256;
									target.family_lsb = device.MicroFamily % 256;
									target.family_msb = device.MicroFamily / 256;
									target.version_lsb = device.FwRelease % 256;
									target.version_msb = device.FwRelease / 256;

									string deviceMnemonic, category;
									Array categoryLabels;
									if (_dam.GetModelInfo(ref target, out deviceMnemonic, out category, out categoryLabels) == DAMSERVERLib.DAM_RETURN_CODE.RET_OK)
									{
										device.DescriptionComplete = net.InterfacePort + ":" + device.NetworkAddress + " " + deviceMnemonic;
									}
								}
							}
						}
					}
				}
				Tracer.Exiting(typeof(DAMWrapper), MethodBase.GetCurrentMethod().Name);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //CreateInstrumentsList(...)

		/// <summary>
		/// NetworksAssociationDamAndDb
		/// </summary>
		private void NetworksAssociationDamAndDb()
		{
			bool found;
			string key;
			// Each server interface is matched to a container network by InterfacePort. A match
			// copies the handle and port details into the stored network and marks it Selected,
			// and the server-side object takes the stored Id.
			foreach (PhysicalNetwork netDAM in _networksDAM)
			{
				found = false;
				foreach (PhysicalNetwork networkDB in _serviceContainer.Networks)
				{
					if (netDAM.InterfacePort == networkDB.InterfacePort)
					{
						netDAM.Id = networkDB.Id;
						networkDB.Handle = netDAM.Handle;
						networkDB.InterfacePort = netDAM.InterfacePort;
						networkDB.Name = netDAM.Name;
						networkDB.COMPort = netDAM.COMPort;
						networkDB.Address = netDAM.Address;
						networkDB.Description = netDAM.Description;
						networkDB.MskNumber = netDAM.MskNumber;
						networkDB.Status = PhysicalNetworkStatus.Selected;
						networkDB.PortType = netDAM.PortType;
						networkDB.DeviceType = netDAM.DeviceType;
						found = true;
						break;
					}
				}
				// Interfaces with no stored counterpart are added to the container as Shared,
				// keeping the Id given when they were found.
				if (!found)
				{
					PhysicalNetwork net = new PhysicalNetwork();
					net.Handle = netDAM.Handle;
					net.InterfacePort = netDAM.InterfacePort;
					net.Id = netDAM.Id;
					net.Name = netDAM.Name;
					net.COMPort = netDAM.COMPort;
					net.Address = netDAM.Address;
					net.Description = netDAM.Description;
					net.MskNumber = netDAM.MskNumber;
					net.Status = PhysicalNetworkStatus.Shared;
					net.PortType = netDAM.PortType;
					net.DeviceType = netDAM.DeviceType;
					_serviceContainer.Networks.Add(net);
				}
			}
			foreach (PhysicalNetwork network in _serviceContainer.Networks)
			{
				found = false;
				// Networks without a scan profile get the one saved under
				// PROFILE_<Description>_<InterfacePort>, or else the default for their mask.
				if (network.ScanAdapterProfile == null)
				{
					int profile = -1;
					key = "PROFILE_" + network.Description + "_" + network.InterfacePort.ToString("0");
					profile = this._serviceContainer.GenericSettings.ContainsKey(key) ? Convert.ToInt32(this._serviceContainer.GenericSettings[key]) : this.GetAdapterProfileByMask(network.MskNumber);

					network.ScanAdapterProfile =
						new AdapterProfile(
							this._adapterProfiles[profile].Id,
							this._adapterProfiles[profile].Retry,
							this._adapterProfiles[profile].FactorsString);
				}
				foreach (PhysicalNetwork netDAM in _networksDAM)
				{
					if (netDAM.InterfacePort == network.InterfacePort)
					{
						found = true;
						break;
					}
				}
				// Stored networks whose port no interface reported are marked Unselected; their
				// Handle is left unchanged.
				if (!found)
					network.Status = PhysicalNetworkStatus.Unselected;
			}
			// Server lists are cleared for the found interfaces, then rebuilt from every container
			// network without the scan-only model lookup.
			ResetInstrumentList(_networksDAM);
			CreateInstrumentsList(false, this._serviceContainer.Networks);
		} //NetworksAssociationDamAndDb()

		/// <summary>
		/// WaitForCompleteScan
		/// </summary>
		private void WaitForCompleteScan()
		{
			// Loops until every expected interface-search-end event has arrived or TIME_OUT has
			// passed, then sleeps one more interval. With 3 expected and 2 received after 40 s, it
			// exits with _timeout true.
			System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
			double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT);
			while (_countNetScanEnd < _numNetToScan && !_timeout)
			{
				Thread.Sleep(WAIT_SLEEP);
				_timeout = sw.Elapsed.TotalMilliseconds > timeoutInMilliSeconds;
			}
			Thread.Sleep(WAIT_SLEEP);
		} //WaitForCompleteScan()

		/// <summary>
		/// InitializeAdapterProfiles
		/// </summary>
		private void InitializeAdapterProfiles()
		{
			string message;

			// Each profile needs both its Retry and Factors settings. If either is missing, the
			// hard-coded default supplies both values, and each missing key is traced and written
			// to the event log when one exists. For example, BusAdapterRetry present but
			// BusAdapterFactors absent gives retry 3, factors "1;2;3" and one log entry.
			if (this._serviceContainer.GenericSettings.ContainsKey("BusAdapterRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("BusAdapterFactors"))
			{
				// Key 0 comes from the Bus settings, and keys 1 to 5 follow from Radio, Smart,
				// Lan, LanWiFi and LanWithRadio. Dictionary.Add throws if this runs twice on the
				// same instance.
				this._adapterProfiles.Add(0, new AdapterProfile(0, Convert.ToInt32(this._serviceContainer.GenericSettings["BusAdapterRetry"]), this._serviceContainer.GenericSettings["BusAdapterFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(0, new AdapterProfile(0, 3, "1;2;3"));
				if (!this._serviceContainer.GenericSettings.ContainsKey("BusAdapterRetry"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) + " - BusAdapterRetry";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				if (!this._serviceContainer.GenericSettings.ContainsKey("BusAdapterFactors"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - BusAdapterFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}

			if (this._serviceContainer.GenericSettings.ContainsKey("RadioAdapterRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("RadioAdapterFactors"))
			{
				this._adapterProfiles.Add(1, new AdapterProfile(1, Convert.ToInt32(this._serviceContainer.GenericSettings["RadioAdapterRetry"]), this._serviceContainer.GenericSettings["RadioAdapterFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(1, new AdapterProfile(1, 3, "4;4;4;4;4"));
				if (!this._serviceContainer.GenericSettings.ContainsKey("RadioAdapterRetry"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - RadioAdapterRetry";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				if (!this._serviceContainer.GenericSettings.ContainsKey("RadioAdapterFactors"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - RadioAdapterFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}

			if (this._serviceContainer.GenericSettings.ContainsKey("SmartAdapterRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("SmartAdapterFactors"))
			{
				this._adapterProfiles.Add(2, new AdapterProfile(2, Convert.ToInt32(this._serviceContainer.GenericSettings["SmartAdapterRetry"]), this._serviceContainer.GenericSettings["SmartAdapterFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(2, new AdapterProfile(2, 2, "1;3"));
				if (!this._serviceContainer.GenericSettings.ContainsKey("SmartAdapterRetry"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - SmartAdapterRetry";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				if (!this._serviceContainer.GenericSettings.ContainsKey("SmartAdapterFactors"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - SmartAdapterFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}
			if (this._serviceContainer.GenericSettings.ContainsKey("LanAdapterRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("LanAdapterFactors"))
			{
				this._adapterProfiles.Add(3, new AdapterProfile(3, Convert.ToInt32(this._serviceContainer.GenericSettings["LanAdapterRetry"]), this._serviceContainer.GenericSettings["LanAdapterFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(3, new AdapterProfile(3, 2, "4;4"));
                if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterRetry"))
                {
                    message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
                        " - LanAdapterRetry";
                    Tracer.Trace(TraceLevel.Error, message);
                    if (this._serviceContainer.EventLog != null)
                    {
                        this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
                    }
                }
                if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterFactors"))
                { 
                    message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - LanAdapterFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}
			if (this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWiFiRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWiFiFactors"))
			{
				this._adapterProfiles.Add(4, new AdapterProfile(4, Convert.ToInt32(this._serviceContainer.GenericSettings["LanAdapterWiFiRetry"]), this._serviceContainer.GenericSettings["LanAdapterWiFiFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(4, new AdapterProfile(4, 2, "4;4"));
				if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWiFiRetry"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - LanAdapterWiFiRetry";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWiFiFactors"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - LanAdapterWiFiFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}
			if (this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWithRadioRetry") &&
				this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWithRadioFactors"))
			{
				this._adapterProfiles.Add(5, new AdapterProfile(5, Convert.ToInt32(this._serviceContainer.GenericSettings["LanAdapterWithRadioRetry"]), this._serviceContainer.GenericSettings["LanAdapterWithRadioFactors"]));
			}
			else
			{
				this._adapterProfiles.Add(5, new AdapterProfile(5, 5, "6;6;6;6;6"));
				if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWithRadioRetry"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - LanAdapterWithRadioRetry";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				if (!this._serviceContainer.GenericSettings.ContainsKey("LanAdapterWithRadioFactors"))
				{
					message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
						" - LanAdapterWithRadioFactors";
					Tracer.Trace(TraceLevel.Error, message);
					if (this._serviceContainer.EventLog != null)
					{
						this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
			}
		}

		/// <summary>
		/// ReadLicencePermissions
		/// </summary>
		private void ReadLicencePermissions()
		{
			try
			{
				DAMSERVERLib.UDTProtectionInfo protInfo;
				protInfo = new DAMSERVERLib.UDTProtectionInfo();
				// The server fills the protection struct, and each field is converted into its
				// licence property. A value out of range for the target type, such as above 255
				// for the byte properties, throws and is wrapped in DAMException.
				_dam.GetProtectionInfo(ref protInfo);
				_licencePermissions.AdvancedAlarmAction = Convert.ToBoolean(protInfo.ts_06);
				_licencePermissions.AsyncReadEnabled = Convert.ToBoolean(protInfo.has_async_read);
				_licencePermissions.CustomerIndex = Convert.ToUInt16(protInfo.ts_12);
				_licencePermissions.DemoMode = Convert.ToBoolean(protInfo.is_demo_mode);
				_licencePermissions.FirmwareUpdateEnabled = Convert.ToBoolean(protInfo.ts_02);
				_licencePermissions.GlobalCommandsEnabled = Convert.ToBoolean(protInfo.has_global_command);
				_licencePermissions.LayoutEnabled = Convert.ToBoolean(protInfo.ts_07);
				_licencePermissions.MaxInstrumentCount = Convert.ToUInt16(protInfo.max_instruments);
				_licencePermissions.MaxNetworkCount = Convert.ToByte(protInfo.max_networks);
				_licencePermissions.ModbusProtocolEnabled = Convert.ToBoolean(protInfo.ts_03);
				_licencePermissions.ParametersHandlerEnabled = Convert.ToBoolean(protInfo.ts_11);
				_licencePermissions.ParameterWriteLevel = Convert.ToByte(protInfo.parameter_write_level);
				_licencePermissions.SchedulerEnabled = Convert.ToBoolean(protInfo.ts_08);
				_licencePermissions.StandardRemoteAccessEnabled = Convert.ToBoolean(protInfo.ts_09);
				_licencePermissions.TotalRemoteAccessEnabled = Convert.ToBoolean(protInfo.ts_10);
				_licencePermissions.VirtualVariablesEnabled = Convert.ToBoolean(protInfo.ts_05);
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //ReadLicencePermissions()

		/// <summary>
		/// SetLicenceDefaultValues
		/// </summary>
		private void SetLicenceDefaultValues()
		{
			// Sets every property. ReadLicencePermissions leaves several of them untouched, among
			// them AdvancedSchedulerEnabled, SerialNumber, SoftwareVersion and WebServerMode.
			_licencePermissions.AdvancedAlarmAction = false;
			_licencePermissions.AdvancedSchedulerEnabled = false;
			_licencePermissions.AsyncReadEnabled = false;
			_licencePermissions.CentralDataHandlingEnabled = false;
			_licencePermissions.CustomerIndex = 0;
			_licencePermissions.DemoMode = true;
			_licencePermissions.DocTemplatesEnabled = false;
			_licencePermissions.FirmwareUpdateEnabled = false;
			_licencePermissions.GlobalCommandsEnabled = false;
			_licencePermissions.InstrumentDebuggingEnabled = false;
			_licencePermissions.LayoutEnabled = false;
			_licencePermissions.MaxExtraClientCount = 0;
			_licencePermissions.MaxInstrumentCount = 0;
			_licencePermissions.MaxNetworkCount = 0;
			_licencePermissions.MediumSchedulerEnabled = false;
			_licencePermissions.ModbusProtocolEnabled = false;
			_licencePermissions.ParameterReadLevel = 0;
			_licencePermissions.ParametersHandlerEnabled = false;
			_licencePermissions.ParameterWriteLevel = 0;
			_licencePermissions.SchedulerEnabled = false;
			_licencePermissions.SerialNumber = 0;
			_licencePermissions.SetupSyncEnabled = false;
			_licencePermissions.SimplifiedAlarms = false;
			_licencePermissions.SoftwareVersion = RenvoraSoftwareVersion.Supervisor;
			_licencePermissions.StandardRemoteAccessEnabled = false;
			_licencePermissions.TotalRemoteAccessEnabled = false;
			_licencePermissions.Version = 0;
			_licencePermissions.VirtualVariablesEnabled = false;
			_licencePermissions.WebServerMode = (Byte)WebServerMode.Disabled;
		} //SetLicenceDefaultValues()

		/// <summary>
		/// GetHandle
		/// </summary>
		/// <param name="serialCode"></param>
		/// <returns></returns>
        private int GetHandle(int serialCode)
		{
			int handle = -1;
			// Two failure cases, both traced and written to the event log before throwing: the
			// server reports RET_ERROR, or it returns without changing the -1 handle.
			DAMSERVERLib.DAM_RETURN_CODE ret = _dam.GetHandleFromSerialCode(serialCode, ref handle);
			string log;
			if (ret == DAMSERVERLib.DAM_RETURN_CODE.RET_ERROR)
			{
				log = MethodBase.GetCurrentMethod().Name + " GetHandleFromSerialCode Failed !";
				Tracer.Trace(TraceLevel.Error, this, log, null);
				if (this._serviceContainer.EventLog != null)
				{
					this._serviceContainer.EventLog.WriteEntry(log, EventLogEntryType.Error);
				}
				throw new DAMException(MethodBase.GetCurrentMethod().Name);
			}

			if (handle == -1)
			{
				log = MethodBase.GetCurrentMethod().Name + " GetHandleFromSerialCode: Cannot get network handle";
				Tracer.Trace(TraceLevel.Error, this, log, null);
				if (this._serviceContainer.EventLog != null)
				{
					this._serviceContainer.EventLog.WriteEntry(log, EventLogEntryType.Error);
				}
				throw new DAMException(MethodBase.GetCurrentMethod().Name + " Cannot get network handle");
			}

			return handle;
		} //GetHandle(serialCode)


		/// <summary>
		/// BuildInstrumentInfo
		/// </summary>
		/// <param name="instrAddress"></param>
		/// <param name="microFamily"></param>
		/// <param name="modelCode"></param>
		/// <param name="fwRelease"></param>
		/// <returns></returns>
        private DAMSERVERLib.UDTInstrumentInfo BuildInstrumentInfo(int instrAddress, int microFamily, int modelCode, int fwRelease)
		{
			// Uses the same byte split as the target models; fwRelease 515 gives version msb 2 and
			// lsb 3.
			DAMSERVERLib.UDTInstrumentInfo instrInfo = new DAMSERVERLib.UDTInstrumentInfo();
			instrInfo.address = instrAddress;
			instrInfo.family_msb = microFamily / 256;
			instrInfo.family_lsb = microFamily % 256;
			instrInfo.device_code_msb = modelCode / 256;
			instrInfo.device_code_lsb = modelCode % 256;
			instrInfo.version_msb = fwRelease / 256;
			instrInfo.version_lsb = fwRelease % 256;
			return instrInfo;
		} //BuildInstrumentInfo(...)

		/// <summary>
		/// GetSerialEthernetPorts
		/// </summary>
		/// <returns></returns>
        private Array GetSerialEthernetPorts()
		{
			int i;
            // COM Ports

			int defaultComPortBeginScan = 0;
			// Without settings the scan covers COM0 to COM4 inclusive, and each missing setting is
			// logged.
			int defaultComPortEndScan = 4;
			string message;
            
			if (this._serviceContainer.GenericSettings.ContainsKey("COMPortBeginScan"))
                defaultComPortBeginScan = Convert.ToInt32(this._serviceContainer.GenericSettings["COMPortBeginScan"]);
            else
            { 
				defaultComPortBeginScan = 0;
				message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) + 
					" - COMPortBeginScan";
				Tracer.Trace(TraceLevel.Error, message);
				if (this._serviceContainer.EventLog != null)
				{
					this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
				}
			}
			if (this._serviceContainer.GenericSettings.ContainsKey("COMPortEndScan"))
                defaultComPortEndScan = Convert.ToInt32(this._serviceContainer.GenericSettings["COMPortEndScan"]);
            else
            { 
				defaultComPortEndScan = 4;
                message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) +
					" - COMPortEndScan";
				Tracer.Trace(TraceLevel.Error, message);
				if (this._serviceContainer.EventLog != null)
				{
					this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
				}
			}

			ArrayList portArray = new ArrayList();

			// A COM port is listed only if it can be opened and closed right now; absent or busy
			// ports are traced and skipped.
			for (i = defaultComPortBeginScan; i <= defaultComPortEndScan; i++)
            {
                try
                {
                    SerialPort serialPort = new SerialPort();
                    serialPort.PortName = "COM" + i.ToString();
                    // Open the serial port:
                    serialPort.Open();
                    serialPort.Close();
                    serialPort.Dispose();
                }
                catch (Exception excp)
                {
                    Tracer.Trace(TraceLevel.Error, excp.Message);
                    continue; // avoid adding this serial port to the scan list
                }
                portArray.Add(i);
            }

            // ADD SEQUENTIAL LIST OF INTEGER 
            for (i = 1; i <= 30; i++)
			{
				// LAN adapters are encoded as 1000 plus the setting number, so a non-empty
				// LanAdapterAddress07 adds 1007. With COM3 openable and address 07 set, the result
				// is [3, 1007].
				string key = "LanAdapterAddress" + i.ToString("00");
                if (_serviceContainer.GenericSettings.ContainsKey(key))
                {
                    if (_serviceContainer.GenericSettings[key] != string.Empty)
                    {
                        portArray.Add(1000 + i);
                        string ipAddr = _serviceContainer.GenericSettings[key];
						Tracer.Trace(TraceLevel.Verbose, string.Format("Adding to scan list: {0}: {1}", key, ipAddr));
                    }
                }
            }

			// Returns null, not an empty array, when no port qualifies.
			return portArray.Count > 0 ? portArray.ToArray(typeof(int)) : null ;
		} //GetSerialEthernetPorts()

		/// <summary>
		/// GetUDTInstrumentInfo
		/// </summary>
		/// <param name="device"></param>
		/// <returns></returns>
        private DAMSERVERLib.UDTInstrumentInfo GetUDTInstrumentInfo(PhysicalDevice device)
		{
			DAMSERVERLib.UDTInstrumentInfo instrInfo;
			instrInfo = new DAMSERVERLib.UDTInstrumentInfo();
			// The address is parsed from the device's text form by Utils.GetIntAddress, and the
			// codes are split into bytes as in BuildInstrumentInfo.
			instrInfo.address = Utils.GetIntAddress(device.NetworkAddress);
			instrInfo.device_code_lsb = device.PoliCode % 256;
			instrInfo.device_code_msb = device.PoliCode / 256;
			instrInfo.family_lsb = device.MicroFamily % 256;
			instrInfo.family_msb = device.MicroFamily / 256;
			instrInfo.version_lsb = device.FwRelease % 256;
			instrInfo.version_msb = device.FwRelease / 256;
			return instrInfo;
		} //GetUDTInstrumentInfo (...)

		/// <summary>
		/// GetUDTResourceDefinitions
		/// </summary>
		/// <param name="networkAddress"></param>
		/// <param name="resources"></param>
		/// <returns></returns>
        private ICollection<DAMSERVERLib.UDTResourceDefinition> GetUDTResourceDefinitions(string networkAddress, IList<PhysicalResource> resources)
		{
			IList<DAMSERVERLib.UDTResourceDefinition> udtResourceDefinitions;
			udtResourceDefinitions = new List<DAMSERVERLib.UDTResourceDefinition>();

			// Produces one definition per resource, all with the same device address. The resource
			// Id becomes the server-side id, and the type is cast straight to DAM_RESOURCE_TYPE.
			for (int i = 0; i < resources.Count; i++)
			{
				DAMSERVERLib.UDTResourceDefinition udtResource;
				udtResource = new DAMSERVERLib.UDTResourceDefinition();
				udtResource.address = Utils.GetIntAddress(networkAddress);
				udtResource.id = Convert.ToInt32(resources[i].Id);
				udtResource.index = resources[i].ResourceIndex;
				udtResource.sample_time = resources[i].AcqFrequency;
				udtResource.type = (DAMSERVERLib.DAM_RESOURCE_TYPE)resources[i].ResourceType;
				udtResourceDefinitions.Add(udtResource);
			}
			return udtResourceDefinitions;
		} //GetUDTResourceDefinitions(...)

		/// <summary>
		/// SetNetworkAdapterProfile
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="mask"></param>
        private void SetNetworkAdapterProfile(int handle, int mask)
		{
			// This form always picks the profile from the mask.
			this.SetNetworkAdapterProfile(handle, mask, -1);
		}

		/// <summary>
		/// SetNetworkAdapterProfile
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="mask"></param>
		/// <param name="scanProfile"></param>
        private void SetNetworkAdapterProfile(int handle, int mask, int scanProfile)
		{
			int curProfile;
			string message;

			// -1 means choose by mask: the listed masks map to 0, 3 or 4, and any other mask falls
			// back to 0 with an error logged. Any other value is used as the profile number as is.
			if (scanProfile == -1)
			{
				switch (mask)
				{
                    case 14: case 81: case 128: case 159: case 302:
						curProfile = 0;
						break;
					case 415: case 2008: //LAN ADAPTER
						curProfile = 3;
						break;
					case 2009: //LAN ADAPTER WiFi
						curProfile = 4;
						break;
					default:
						curProfile = 0;
						message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_NO_DEFAULT_SET));
						Tracer.Trace(TraceLevel.Error, message);
						if (this._serviceContainer.EventLog != null)
						{
							this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
						}
                        break;
				}
			}
			else
			{
				curProfile = scanProfile;
			}

			this.ApplyAdapterProfileToDAM(handle, curProfile);
		}

		/// <summary>
		/// GetAdapterProfileByMask
		/// </summary>
		/// <param name="mask"></param>
		/// <returns></returns>
        private int GetAdapterProfileByMask(int mask)
        {
			// Same mapping as SetNetworkAdapterProfile, but silent for unknown masks, which get 0.
			switch (mask)
			{
                case 14: case 81: case 128: case 159: case 302:
                    return 0;
                case 415: case 2008: //LAN ADAPTER
					return 3;
				case 2009: //LAN ADAPTER WiFi
					return 4;
				default:
					return 0;
			}
        }

		/// <summary>
		/// ApplyAdapterProfileToDAM
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="curProfile"></param>
		private void ApplyAdapterProfileToDAM(int handle, int curProfile)
		{
			// Retries and factors are sent only when the retry count is positive and there is at
			// least one factor, while the session profile is always switched. The profile number
			// is cast to DAM_INT_COMMPAR_PROFILE, so the keys must follow its numbering.
			if (this._adapterProfiles[curProfile].Retry > 0 && this._adapterProfiles[curProfile].Factors.Length > 0)
            {
                Array factors = this._adapterProfiles[curProfile].Factors;
				this._dam.SetCommParProfile(handle, (DAMSERVERLib.DAM_INT_COMMPAR_PROFILE)curProfile, this._adapterProfiles[curProfile].Retry, ref factors);
			}
			this._dam.SetSessionCommParProfile(handle, (DAMSERVERLib.DAM_INT_COMMPAR_PROFILE)curProfile);
		}

		/// <summary>
		/// GetLongFrom2Byte
		/// </summary>
		/// <param name="byteH"></param>
		/// <param name="byteL"></param>
		/// <returns></returns>
        private int GetLongFrom2Byte(int byteH, int byteL)
		{
			// Rebuilds a 16-bit code from its high and low bytes, the inverse of the / and %
			// split: 4 and 210 give 4*256+210 = 1234.
			int byteHigh = byteH;
			byteHigh = byteHigh * 256;
			byteHigh += byteL;
            return byteHigh;
		} //GetLongFrom2Byte(...)

		/// <summary>
		/// Default adapter profile of an instrument, from its network description
		/// </summary>
		/// <param name="description"></param>
		/// <returns></returns>
		private int SetInstrumentAdapterProfileDefault(string description)
		{
			int profile = 0;
			// Case-insensitive match on the network description: LAN ADAPTER gives 3, LAN ADAPTER
			// WIFI gives 4, and anything else gives 0, including descriptions prefixed with ** by
			// dam_EvNetworkInterfaceFound.
			switch (StringHelper.ToUpperInvariant(description))
			{
				case "LAN ADAPTER":
					profile = 3;
					break;
				case "LAN ADAPTER WIFI":
					profile = 4;
					break;
				default:
					profile = 0;
					break;
			}
			return profile;
		} //SetInstrumentAdapterProfileDefault(...)

		/// <summary>
		/// Looks up the device model in the instruments dictionary
		/// </summary>
		/// <param name="device"></param>
		private void FillDeviceinformationFromDictionary(ref PhysicalDevice device)
		{
			// The device counts as unknown until a dictionary entry matches both MicroFamily and
			// PoliCode. The first match stores a clone of the entry and a description of serial
			// code, address and model name; GetSerialCode throws if the handle has no serial code.
			device.InstrumentUnknown = true;
			foreach (InstrumentDictionary instrument in _serviceContainer.InstrumentsDictionary)
			{
				if (instrument.MicroFamily == device.MicroFamily && instrument.ModelCode == device.PoliCode)
				{
					device.DescriptionComplete = GetSerialCode(device.Network.Handle).ToString() + ":" + device.NetworkAddress + "  " + instrument.ModelName;
					device.InstrDictionary = (InstrumentDictionary)instrument.Clone();
					device.InstrumentUnknown = false;
					break;
				}
			}
		} //FillDeviceinformationFromDictionary(...)

		#endregion

		#region DAM Events Handlers

		/// <summary>
		/// Event handler of NetworkCommandFailure
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="address"></param>
		/// <param name="cmd"></param>
		/// <param name="result"></param>
        private void dam_EvNetworkCommandFailure(int handle, byte address, DAMSERVERLib.DAM_NETWORK_COMMAND cmd, int result)
		{
			try
			{
				// Turns the server callback into CommandEventArgs, with handle, address and
				// command name as text, and raises CommandExecuted; exceptions from subscribers
				// are wrapped and rethrown.
				Tracer.Trace(TraceLevel.Info, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				CommandEventArgs eventArgs = new CommandEventArgs();
				eventArgs.Network = Convert.ToString(handle);
				eventArgs.Instrument = Convert.ToString(address);
				eventArgs.Command = Convert.ToString(cmd);
				eventArgs.Result = result;

				Tracer.Trace(TraceLevel.Verbose, this.GetType(), string.Format("commandResult.Network={0}", eventArgs.Network));
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), string.Format("commandResult.Instrument={0}", eventArgs.Instrument));
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), string.Format("commandResult.Command={0}", eventArgs.Command));
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), string.Format("commandResult.Result={0}", eventArgs.Result));

                // Nothing is raised when there are no subscribers.
                if (CommandExecuted != null)
				{
                  CommandExecuted(this, eventArgs);
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvNetworkCommandFailure

		/// <summary>
		/// Event handler of SearchPhysicalInterfaceEnd
		/// </summary>
		/// <param name="handle"></param>
        private void dam_EvSearchNetworkInterfaceEnd(int handle)
		{
			try
			{
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				Tracer.Trace(TraceLevel.Verbose, "    Handle: " + handle);
				int serialCode = -1;
				// The lookup's return code is ignored. A serial code of -1 only suppresses the
				// event log entry, and the end counter is still incremented.
				_dam.GetSerialCodeFromHandle(handle, ref serialCode);
				string message = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, (int)DictionaryType.Fix, (int)MessageId.ENDING) + ": " + serialCode;
				Tracer.Trace(TraceLevel.Verbose, message);
				if (serialCode != -1 && _serviceContainer.EventLog != null)
				{
					_serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Information);
				}

				// The lock keeps concurrent callbacks from losing increments to the counter that
				// WaitForCompleteScan reads.
				lock (_sync)
				{
					_countNetScanEnd++;
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvSearchNetworkInterfaceEnd()

		/// <summary>
		/// Event handler of SearchPhysicalInterfaceFound 
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="info"></param>
		/// <param name="lDisabled"></param>
        private void dam_EvNetworkInterfaceFound(int handle, ref DAMSERVERLib.UDTInstrumentInfo info, int lDisabled)
		{
			try
			{
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				Tracer.Trace(TraceLevel.Verbose, "     handle: " + handle);
				Tracer.Trace(TraceLevel.Verbose, "    address: " + info.address);
                
				// Builds one network per reported interface, taking the next network Id and the
				// port from _handleComLink, which must already hold this handle.
				PhysicalNetwork net = new PhysicalNetwork();
				net.Id = ++_networkIdCount;
				net.Handle = handle;
				net.COMPort = _handleComLink[handle];
				// Ports below 1000 are serial COM ports. Higher ones are LAN entries whose address
				// comes from LanAdapterAddressNN, where NN is the port minus 1000, so 1012 reads
				// LanAdapterAddress12. An empty setting leaves Address unset, and a missing one is
				// logged.
				if (net.COMPort < 1000)
				{
					net.Address = "COM" + net.COMPort;
					net.PortType = PhysicalNetworkPortType.Serial;
				}
				else
				{
					net.PortType = PhysicalNetworkPortType.Ethernet;
					// I TCP/IP sono memorizzate come ADD + 1000 (da 001 a 030)
					string key = "LanAdapterAddress" + (net.COMPort - 1000).ToString("00");
                    if (this._serviceContainer.GenericSettings.ContainsKey(key))
                    {
                        if (this._serviceContainer.GenericSettings[key] != string.Empty)
                        {
                            net.Address = this._serviceContainer.GenericSettings[key];
                        }
                    }
                    else
                    {
                        string message;

						message = DictionaryFacade.GetDictionaryItem(this._serviceContainer.CultureCode, Convert.ToInt32(DictionaryType.Fix), Convert.ToInt32(MessageId.FIELDBUS_PROFILE_NOT_FOUND)) + " - " + key;
						Tracer.Trace(TraceLevel.Error, message);
						if(this._serviceContainer.EventLog != null)
						{
							this._serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
						}
                    }
				}
				net.Name = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 
                    (int)DictionaryType.Fix, (int)MessageId.BUS) + net.Id.ToString("0");
				// The interface's family bytes form the mask, which also yields Description and
				// DeviceType through Utils.GetKeyType. The default scan range is 0 to 14 for both
				// family and address.
				net.Description = Utils.GetKeyType(GetLongFrom2Byte(info.family_msb, info.family_lsb));
				net.StartFamily = 0;
				net.EndFamily = 14;
				net.StartAddress = 0;
				net.EndAddress = 14;
				net.MskNumber = GetLongFrom2Byte(info.family_msb, info.family_lsb);
				net.DeviceType = Utils.GetKeyType(GetLongFrom2Byte(info.family_msb, info.family_lsb));
				// InterfacePort is the interface's serial code; GetSerialCode throws when there is
				// none, and the catch wraps that.
				net.InterfacePort = GetSerialCode(handle);

				int profile = -1;
				string key2 = "PROFILE_" + net.Description + "_" + net.InterfacePort.ToString("0");
				// A saved PROFILE_ setting takes precedence over the mask default, and the chosen
				// profile is applied to the handle immediately.
				profile = this._serviceContainer.GenericSettings.ContainsKey(key2) ? Convert.ToInt32(this._serviceContainer.GenericSettings[key2]) : this.GetAdapterProfileByMask(net.MskNumber);

				net.ScanAdapterProfile =
					new AdapterProfile(
						this._adapterProfiles[profile].Id,
						this._adapterProfiles[profile].Retry,
						this._adapterProfiles[profile].FactorsString);

				this.SetNetworkAdapterProfile(handle, net.MskNumber, profile);

				// For mask 159, firmware below 7 is logged and the interface is not added.
				// Firmware below 8 is logged and added with ** before Description and DeviceType.
				// Version 6 is therefore dropped, 7 is flagged, and 8 or higher is added
				// unchanged.
				if (net.MskNumber == 159 && GetLongFrom2Byte(info.version_msb, info.version_lsb) < 7) //PCInterface Version < 7
				{
					string message = "    PCInterface [Version < " + 7 + "]: H82 PROBLEM";
					Tracer.Trace(TraceLevel.Error, message);
					if (_serviceContainer.EventLog != null)
					{
						_serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}
				}
				else if (net.MskNumber == 159 && GetLongFrom2Byte(info.version_msb, info.version_lsb) < 8) //PCInterface Version < 8
				{
					string message = string.Format("    PCInterface [Version < {0}]: PLEASE CHANGE OR UPGRADE IT TO VERSION = {1}", 8, 8);
					Tracer.Trace(TraceLevel.Error, message);
					if (_serviceContainer.EventLog != null)
					{
						_serviceContainer.EventLog.WriteEntry(message, EventLogEntryType.Error);
					}

					net.Description = "**" + net.Description;
					net.DeviceType = "**" + net.DeviceType;
					_networksDAM.Add(net);
				}
				else
				{
					_networksDAM.Add(net);
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvNetworkInterfaceFound()

		/// <summary>
		/// Event handler of EvPhysicalInterfaceLost
		/// </summary>
		/// <param name="handle"></param>
        private void dam_EvLinkLost(int handle)
		{
			try
			{
				// Only traces the first container network with the lost handle; no state is
				// changed.
				foreach (PhysicalNetwork net in _serviceContainer.Networks)
				{
					if (net.Handle == handle)
					{
						string log = DictionaryFacade.GetDictionaryItem(DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), (int)DictionaryType.Fix, (int)MessageId.PORT_FIELDBUS_LOST) + string.Format("net.Description={0} net.InterfacePort={1}", net.Description, net.InterfacePort);
						Tracer.Trace(TraceLevel.Info, this, MethodBase.GetCurrentMethod().Name, null, log);
						break;
					}
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvLinkLost()

		/// <summary>
		/// Event handler of the remote display buffer
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="address"></param>
		/// <param name="dispbuffer"></param>
        private void dam_Pe01(int handle, byte address, ref System.Array dispbuffer)
		{
			try
			{
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				Tracer.Trace(TraceLevel.Verbose, "     handle: " + handle);
				Tracer.Trace(TraceLevel.Verbose, "    address: " + address);
				Tracer.Trace(TraceLevel.Verbose, " dispbuffer: " + dispbuffer.ToString());

				// Copies the incoming bytes in place into the stored buffer for this handle and
				// address, so an array already returned by GetDisplayRVDBuffer sees the update.
				// Keys without a StartRVD are dropped, and more than 80 incoming bytes make the
				// copy throw.
				lock (_syncDisplayBuffer)
				{
					int i = 0;
                    i = 0;
					string key = GetRvdKey(handle, address);
					if (_displayBuffers.ContainsKey(key))
					{
						byte[] buffer = _displayBuffers[key];
						foreach (byte c in dispbuffer)
						{
							buffer[i++] = c;
						}
					}
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_Pe01(...)

		/// <summary>
		/// Event handler of GetNetworkElement
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="info"></param>
        private void dam_EvInstrument(int handle, ref DAMSERVERLib.UDTInstrumentInfo info)
		{
			try
			{
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				Tracer.Trace(TraceLevel.Verbose, "     handle: " + handle);
				Tracer.Trace(TraceLevel.Verbose, "    address: " + info.address);
				// A family msb of 255 or more is traced as not found, and the event is ignored.
				if (info.family_msb >= 255)
				{
					Tracer.Trace(TraceLevel.Verbose, "      found: false");
					return;
				}
				Tracer.Trace(TraceLevel.Verbose, "      found: true");

				// Only networks in the current scan list receive devices; events for other handles
				// are dropped.
				foreach (PhysicalNetwork net in _networksScanDAM)
				{
					if (net.Handle == handle)
					{
						PhysicalDevice device = new PhysicalDevice();
						device.DeviceState = DeviceState.Offline;
						device.Network = net;
						// The address byte is split by 16 into two decimal parts; address 37 gives
						// "02:05".
						device.NetworkAddress = (info.address / 16).ToString("00") + ":" + (info.address % 16).ToString("00");
                        // Int16 casts wrap codes above 32767 to negative values.
                        device.MicroFamily = (Int16)this.GetLongFrom2Byte(info.family_msb, info.family_lsb);
                        device.PoliCode = (Int16)this.GetLongFrom2Byte(info.device_code_msb, info.device_code_lsb);
                        device.FwRelease = (Int16)this.GetLongFrom2Byte(info.version_msb, info.version_lsb);
						device.StandbyFlag = 0;
						device.InstrumentUnknown = false;
						device.AdapterProfile = this.SetInstrumentAdapterProfileDefault(net.Description);
						// The Id is taken before the licence check, so a skipped device still uses
						// up an Id.
						device.Id = ++_deviceIdCount;

						this.FillDeviceinformationFromDictionary(ref device);
						if (device.InstrumentUnknown)
						{
							device.DeviceState = DeviceState.ToConfigure;
						}
						
						// The cap applies per network. Once a network holds MaxInstrumentCount
						// devices, further ones are only traced, so with the default licence of 0
						// every device is skipped.
						if (net.Devices.Count < GetMaxDevicesPermitted())
							net.Devices.Add(device);
						else
							Tracer.Trace(TraceLevel.Info, "Due to license limit, skipping device: " + device.DescriptionComplete);

						break;
					}
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvInstrument()

		/// <summary>
		/// UpdateGenericSetting
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
        private void UpdateGenericSetting(string key, string value)
        {
            // Wraps the key and value in a GenericSetting and saves it through the container's
            // settings manager.
            var gSetting = new GenericSetting { Id = key, Value = value };
			this._serviceContainer.GenericSettingsManager.SaveGenericSetting(gSetting);
		}

		/// <summary>
		/// GetRvdKey
		/// </summary>
		/// <param name="networkHanlde"></param>
		/// <param name="address"></param>
		/// <returns></returns>
        private string GetRvdKey(int networkHanlde, int address)
		{
			return string.Format("{0}{1}{2}", networkHanlde, RVD_KEY_SEPARATOR, address);
		}

		/// <summary>
		/// dam_EvScanInstrumentsEnd
		/// </summary>
		/// <param name="handle"></param>
        private void dam_EvScanInstrumentsEnd(int handle)
		{
			try
			{
				Tracer.Trace(TraceLevel.Verbose, this.GetType(), "-->" + MethodBase.GetCurrentMethod().Name);
				Tracer.Trace(TraceLevel.Verbose, "     handle: " + handle);

				// Only handles present in _handleComLink are counted. When the count reaches the
				// number of scanned networks, the wait flag is cleared and the counter reset for
				// the next scan; two scanned networks need two end events.
				if (_handleComLink.ContainsKey(handle))//the events are cached
					lock (_sync)
						_instrumentScanEndCount++;
				if (_instrumentScanEndCount >= _networksScanDAM.Count)
				{
					_waitScanComplete = false;
					_instrumentScanEndCount = 0;
				}
			}
			catch (Exception excp)
			{
				Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, excp);
				throw new DAMException(MethodBase.GetCurrentMethod().Name, excp);
			}
		} //dam_EvScanInstrumentsEnd

        #endregion
	}
}
