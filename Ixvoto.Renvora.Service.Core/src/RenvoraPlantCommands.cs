/*
 * Exposes commands against plant instruments and networks by passing each call to the
 * device-access, acquisition and database managers held by one service container. Parameter reads
 * add descriptions, units and scaled limits to the raw parameter table, and cache that table for
 * the last instrument read. Formatted writes convert display values back to raw ones and check
 * them against those limits before writing. Network commands are sent to the device layer, and the
 * calling thread then polls until a completion event has arrived for every selected instrument or
 * a timeout passes. Discovery and the save methods compare, store or update network configurations
 * in the config database, then reload the in-memory networks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service.Core
{
    using Enums = Ixvoto.Enums;

    /// <summary>
    /// front end for the commands grouping
    /// </summary>
    public class RenvoraPlantCommands : IRenvoraPlantCommands
    {
        /// <summary>
        /// Count of completion events received in the current command run; reset to zero by
        /// PrepareForExecution and raised by damWrapper_CommandExecuted.
        /// </summary>
        private int _messageCount;
        /// <summary>
        /// Number of instruments in the current command run; the run is complete when _messageCount
        /// reaches this value.
        /// </summary>
        private int _instrumentsSelected;
        /// <summary>
        /// Set by the event handler once every selected instrument has reported, and polled by
        /// WaitForExecutionEnd to stop waiting.
        /// </summary>
        private bool _commandsDone = false;
        /// <summary>
        /// Ensures the CommandExecuted handler is subscribed only once per instance, so each
        /// completion event is counted a single time.
        /// </summary>
        private bool _commandExecutedAttached = false;
        /// <summary>
        /// Network of the current command run; the event handler writes each instrument's result
        /// into it, so it must be set before the device layer starts raising events.
        /// </summary>
        private Ixvoto.Renvora.Service.Common.NetworkDTO4Service _networkDTO;
		/// <summary>
		/// Holds every manager, the network lists, the event log and the settings this class uses;
		/// every method goes through it.
		/// </summary>
		private Ixvoto.Renvora.Service.COMWrapper.ServiceContainer _serviceContainer;

		/// <summary>
		/// Together with _cachedInstrAddress, this identifies the instrument whose processed
		/// parameter table is in _cachedParameters; -1 and a null list mean nothing has been cached
		/// yet.
		/// </summary>
		private int _cachedSerialCode = -1;
		private int _cachedInstrAddress = -1;
		/// <summary>
		/// Parameter table already given descriptions, display units and scaled limits, so a later
		/// read of the same instrument skips the per-parameter database lookups.
		/// </summary>
		private Collection<Parameters4Service> _cachedParameters = null;
		/// <summary>
		/// The container is stored as given and used by every member, so it must be fully set up
		/// before any command is called.
		/// </summary>
		public RenvoraPlantCommands(Ixvoto.Renvora.Service.COMWrapper.ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }
        #region IRenvoraPlantCommands Members
        /// <summary>
        /// Reads all the parameters for a physical instrument - helpers
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <returns>array list of parameters </returns>
		public Collection<Parameters4Service> ReadParameters4Service(int serialCode, int instrAddress, int microFamily, int modelCode, int fwRelease, string key)
        {
			// Gets the raw parameter table from the device layer, then on a cache miss fills in a
			// localized description, a display unit and scaled min and max for each entry before
			// caching it; on a hit the freshly read table is discarded and the cached one
			// returned.
			try
			{
				Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
					new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, key });

				Collection<Parameters4Service> parameters = _serviceContainer.DamManager.GetParametersTable(serialCode, instrAddress, microFamily, modelCode, fwRelease);
				// A null or empty table is returned as is, and neither the cache nor its key is
				// updated.
				if (parameters != null && parameters.Count > 0)
				{				
					// A hit depends only on serialCode and instrAddress; microFamily, modelCode,
					// fwRelease and key (and so the client's language) are not part of the match.
					if (_cachedSerialCode == serialCode && _cachedInstrAddress == instrAddress )
					{
						Tracer.Trace(TraceLevel.Verbose, "Before get parameters from the cache");
						parameters = _cachedParameters;
						Tracer.Trace(TraceLevel.Verbose, "After get parameters from the cache");
					}
					else
					{
						Tracer.Trace(TraceLevel.Verbose, "Before foreach (Parameters4Service dto in parameters)");
						foreach (Parameters4Service dto in parameters)
						{
							// One description query is run per parameter, using the micro family,
							// the parameter id and the language of the client identified by key.
							Ixvoto.Renvora.Persistence.ParametersDescriptionFilter filter = BuildFilter(microFamily, dto.ParamID, key);
							Ixvoto.Renvora.Persistence.DataParametersDescription dao = new Ixvoto.Renvora.Persistence.DataParametersDescription();

							dto.ParamDescription = dao.Run(filter);
							// Replaces the unit code with its display text; an unknown code
							// becomes "NA".
							dto.ParamUnit = GetUnit(dto.ParamUnit);

							double VALUE;
							// Only numeric limits are scaled and formatted; for example ParamMin
							// "250" with ParamDecPos -1 becomes 25 and then "25.0". A non-numeric
							// limit is kept as text so that IsValid can resolve it later as the
							// label of another parameter.
							if (Double.TryParse(dto.ParamMin, out VALUE) == true)
								dto.ParamMin = FormatValue(PowValue(dto.ParamMin, dto.ParamDecPos), dto.ParamDecPos);
							if (Double.TryParse(dto.ParamMax, out VALUE) == true)
								dto.ParamMax = FormatValue(PowValue(dto.ParamMax, dto.ParamDecPos), dto.ParamDecPos);
						}
						// The cache key and list are stored only after every entry has been
						// processed; if an exception is thrown earlier, the previous cache stays
						// as it was.
						_cachedSerialCode = serialCode;
						_cachedInstrAddress = instrAddress;
						_cachedParameters = parameters;
						Tracer.Trace(TraceLevel.Verbose, "After foreach (Parameters4Service dto in parameters)");
					}
				}
				Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
				return parameters;
			}
			catch (Exception ex)
			{
				// Each public method follows this pattern: trace the exception, write it to the
				// event log when one is set, and rethrow it wrapped in a PlantException, so
				// callers only ever see that type.
				Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
				if (_serviceContainer.EventLog != null)
				{
					_serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
				}
				throw new PlantException(ex);
			}
        }
        /// <summary>
        /// Reads single parameter for a physical instrument
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <param name="param">parameter to read</param>
        /// <returns>returns the value</returns>
        public object ReadParameterValue(int serialCode, int instrAddress, int microFamily,
            int modelCode, int fwRelease, Parameters4Service param)
        {
            // Reads one raw value from the device layer and rescales it unless the parameter is a
            // string or a double.
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, param });

                object value = _serviceContainer.DamManager.GetParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param.ParamID);
                // Any type other than DAM_TYPE_STRING and DAM_TYPE_DOUBLE is multiplied by 10 to
                // the power ParamDecPos and returned as a double; for example a raw 250 with
                // ParamDecPos -1 becomes 25.0. String and double values are returned as read.
                if (param.ParamType != "DAM_TYPE_STRING")
                {
                    if (param.ParamType != "DAM_TYPE_DOUBLE")
                    {
                        value = PowValue(value, param.ParamDecPos);
                    }
                }
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return value;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Reads All the Resources For an Instrument
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <param name="resId">id of the resource</param>
        public DamResourceValue4Service[] ReadResourceValue4Service(int serialCode, int instrAddress, int microFamily,
            int modelCode, int fwRelease, int resId)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, resId });

                // Reads the values of one resource synchronously and returns them as an array copy
                // of the list the device layer produced.
                List<DamResourceValue4Service> resourceValues = _serviceContainer.DamManager.GetResourceValueSync(serialCode, instrAddress, microFamily, modelCode, fwRelease, resId);
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return resourceValues.ToArray();
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Reads a parameter for a physical instrument as formatted string
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <param name="param">parameter to read</param>
        /// <returns>returns the value formatted as string</returns>
        public string ReadParameterValueFormatted(int serialCode, int instrAddress, int microFamily,
            int modelCode, int fwRelease, Parameters4Service param)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, param });

                // Uses ReadParameterValue, so the value is already rescaled before it is turned
                // into text.
                object tmp = ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, param);
                string val = tmp.ToString();
                // Only a negative ParamDecPos gets fixed decimals, as many as -ParamDecPos: 25.0
                // with -1 gives "25.0". Otherwise the plain ToString text of the value is
                // returned.
                if (param.ParamDecPos < 0)
                {
                    val = FormatValue(tmp, param.ParamDecPos);
                }
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return val;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Writes parameter value for a physical instrument
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <param name="paramID">parameter id</param>
        /// <param name="paramValue">parameter new value</param>
        /// <param name="paramType">parameter type</param>
        public void WriteParameterValue(int serialCode, int instrAddress, int microFamily, int modelCode, 
            int fwRelease, int paramID, object paramValue, string paramType)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, paramType });

                // Converts the value to the .NET type the device layer maps paramType to, so
                // Convert.ChangeType may throw on values that cannot be converted or are out of
                // range; that exception is wrapped in a PlantException.
                paramValue = ConvertType(paramValue, paramType);                
                _serviceContainer.DamManager.WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, 
                    fwRelease, paramID, paramValue);
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Writes parameter value for a physical instrument formatted as string
        /// </summary>
        /// <param name="serialCode">serial code of the instrument</param>
        /// <param name="instrAddress">address of the instrument</param>
        /// <param name="microFamily">micro family</param>
        /// <param name="modelCode">model code</param>
        /// <param name="fwRelease">firmware release</param>
        /// <param name="paramID">parameter id</param>
        /// <param name="paramValue">parameter new value</param>
        /// <param name="paramType">parameter type</param>
        /// <param name="paramDecPos">parameter decimals</param>
        /// <returns>result of the operation</returns>
        public bool WriteParameterValueFormatted(int serialCode, int instrAddress, int microFamily, 
            int modelCode, int fwRelease, int paramID, string paramValue, string paramType, int paramDecPos, int langId, string key)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID,
						paramValue, paramType, paramDecPos, langId, key });

                // Turns a display string into a typed raw value, validates it against the
                // parameter limits, and writes it only when valid; it returns false without
                // writing when the value is out of range.
                object tmp;
                if (paramType == "DAM_TYPE_STRING")
                {
                    tmp = paramValue;
                }
                else
                {
                    // The display value is parsed with the current culture's number format and
                    // scaled back by 10 to the power paramDecPos; for example "25.0" with
                    // paramDecPos -1 gives 25.0 / 0.1 = 250. A string that cannot be parsed
                    // throws, which is reported as a PlantException rather than as false.
                    double val = double.Parse(paramValue);
                    val = val / System.Math.Pow(10, paramDecPos);
                    // The four unsigned integer types go to UInt32, DAM_TYPE_DOUBLE keeps the
                    // double, and any other non-string type goes to Int16.
                    if (paramType == "DAM_TYPE_LONG" || paramType == "DAM_TYPE_BITS"
                        || paramType == "DAM_TYPE_DWORD" || paramType == "DAM_TYPE_WORD")
                    {
                        // Convert.ToUInt32 rounds a fractional double to the nearest integer, with
                        // ties going to the even one, and throws OverflowException for negative
                        // values or values above UInt32.MaxValue.
                        tmp = Convert.ToUInt32(val);
                    }
                    else if (paramType == "DAM_TYPE_DOUBLE")
                    {
                        tmp = val;
                    }
                    else 
                    {
                        // Values outside the Int16 range of -32768 to 32767 throw
                        // OverflowException here, before any validation.
                        tmp = Convert.ToInt16(val);
                    }
                }
				// Strings skip the range check because of the short-circuit. For the other types,
				// IsValid is given the original display text, so the check is made in the same
				// scaled units as the cached ParamMin and ParamMax.
				if (paramType == "DAM_TYPE_STRING" || IsValid(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, paramValue, langId, key))
                {
                    // WriteParameterValue converts tmp again, this time to the device layer's type
                    // for paramType, before writing it.
                    WriteParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, tmp, paramType);
                    Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                    return true;
                }
                else
                {
                    Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Executes a standard command
        /// </summary>
        /// <param name="networkDTOSelected">network selected</param>
        /// <param name="instrumentsDTOselected">list of instruments to command</param>
        /// <param name="cmd">command string</param>
        public void ExecuteNetworkCommand(ref NetworkDTO4Service networkDTOSelected, 
            Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name,
                    new object[] { networkDTOSelected, instrumentsDTOselected, cmd });

                // Resets the completion counters and points the event handler at this network
                // before the command starts, so no completion event of this run is lost or
                // recorded against the previous network.
                PrepareForExecution(instrumentsDTOselected, networkDTOSelected);
                _serviceContainer.DamManager.ExecuteNetworkCommand(networkDTOSelected, instrumentsDTOselected, cmd);
                // Blocks the calling thread until every selected instrument has reported or the
                // global timeout runs out; a timeout ends the wait without an exception. Results
                // are written into networkDTOSelected by the event handler.
                WaitForExecutionEnd();
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Executes an extended command
        /// </summary>
        /// <param name="networkDTOSelected">network selected</param>
        /// <param name="instrumentsDTOselected">list of instruments to command</param>
        /// <param name="cmd">command string</param>
        public void ExecuteNetworkExtendedCommand(ref NetworkDTO4Service networkDTOSelected, 
            Collection<InstrumentDTO4Service> instrumentsDTOselected, string[] cmd)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantMonitor), MethodBase.GetCurrentMethod().Name,
                    new object[] { networkDTOSelected, instrumentsDTOselected, cmd });

                // Same reset, send and wait sequence as the standard command, using the extended
                // command call of the device layer.
                PrepareForExecution(instrumentsDTOselected, networkDTOSelected);
                _serviceContainer.DamManager.ExecuteNetworkExtendedCommand(networkDTOSelected, instrumentsDTOselected, cmd);
                WaitForExecutionEnd();
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Gets the extended commands supported on the instruments
        /// </summary>
        /// <param name="network">network DTO</param>
        /// <param name="instruments">list of instruments DTO</param>
        /// <returns>list of unique extended commands</returns>
        public Collection<int> GetNetworkExtendedCommands(NetworkDTO4Service network, Collection<InstrumentDTO4Service> instruments)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                    new object[] { network, instruments });

                // Builds the union of the extended command ids of all instruments, in order of
                // first appearance; an empty instrument list gives an empty collection.
                Collection<int> cmds = new Collection<int>();
                foreach (InstrumentDTO4Service inst in instruments)
                {
                    Array commands;
                    this._serviceContainer.DamManager.GetExtendedCommands(network, inst, out commands);
                    // An instrument whose command array comes back null adds nothing.
                    if (commands != null)
                    {
                        foreach (int item in commands)
                        {
                            if (!cmds.Contains(item))
                            {
                                cmds.Add(item);
                            }
                        }
                    }
                }
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return cmds;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }
		/// <summary>
		/// Discovers the networks on the hardware and retrieve the ones unknown to the db
		/// </summary>
		/// <param name="networks">current list of networks</param>
		public IList<PhysicalNetwork> DiscoverNetworks(IList<PhysicalNetwork> networks)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                // check if there is an ongoing data acquisition
                if (_serviceContainer.CdmManager.IsAcquisitionRunning() == Enums.DataAcquisitionStatus.Running)
                {
                    // While acquisition is running, no scan is made: a localized message from the
                    // dictionary, looked up by method name and entry number, is traced and logged,
                    // and null is returned.
                    string message = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
                        Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, string.Format("{0} - {1}", MethodBase.GetCurrentMethod().Name, 431));
                    Tracer.Trace(TraceLevel.Error, message);
                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                    return null;
                }
                // The hardware scan starts from the networks passed in, and its result is checked
                // against the config database.
                IList<PhysicalNetwork> scan = _serviceContainer.DamManager.ScanNetworks(networks);
                IList<PhysicalNetwork> newConfns = null;
                // A null scan result gives a null return, the same as the acquisition-running
                // case.
                if (scan != null)
                {
                    // The result is the list of networks the database reports as new, enriched
                    // from the matching in-memory networks of the container.
                    newConfns = CheckNewPhysConfs(scan, this._serviceContainer.Networks);
                }
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return newConfns;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Discovers the networks on the hardware and retrieve the ones unknown to the db
        /// </summary>
        /// <param name="networks">current array of network 4 service</param>
        public PhysicalNetwork4Service[] DiscoverNetworks4Service(PhysicalNetwork4Service[] networks)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                // Converts the service DTOs to business networks, discovers, and converts the
                // result back; a null from DiscoverNetworks is passed to the converter as is.
                PhysicalNetwork4Service[] convertedNetworks = ConversionUtility.ConvertPhysicalNetworks2Service(DiscoverNetworks(ConversionUtility.ConvertPhysicalNetworksFromService(networks)));
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                return convertedNetworks;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Saves the virtual configuration as the configuration was a real one
        /// netwotk creation 
        /// </summary>
        public void SaveVirtualPhysNetworks(IList<PhysicalNetwork> networks)
        {
            // Starts at -1 so the finally block has a value to pass even when the method returns
            // before a connection is opened.
            int connFD  = -1;
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                   new object[] { networks });

				// check if there is an ongoing data acquisition
				if (this._serviceContainer.CdmManager.IsAcquisitionRunning() == Enums.DataAcquisitionStatus.Running)
				{
					// While acquisition is running, nothing is saved: the error is traced and
					// logged and the method returns without throwing, but the finally block still
					// runs.
					string message = Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
						Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(_serviceContainer.Language), 1, string.Format("{0} - {1}", MethodBase.GetCurrentMethod().Name, 431));
					Tracer.Trace(TraceLevel.Error, message);
					if (_serviceContainer.EventLog != null)
					{
						_serviceContainer.EventLog.WriteEntry(message, System.Diagnostics.EventLogEntryType.Error);
					}
					Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
					return;
				}
				// connFD is filled by OpenConnection and is closed in the finally block on every
				// path.
				_serviceContainer.DbmManager.OpenConnection(out connFD, "localhost", "_ConfigDB_x", false);
                ArrayList netsList = new ArrayList();
                ArrayList instrumentsList = new ArrayList();
                ArrayList resourcesList = new ArrayList();
                // Flattens the networks into the reduced instrument descriptors that
                // SaveVirtualPhysConfig stores.
                _serviceContainer.DbmManager.ConvertNetworksToReducedArray(networks, instrumentsList);
                Array instrumentsArray=this._serviceContainer.DbmManager.ConvertArrayListOfDB_ReducedInstrumentDescriptor(instrumentsList);
                // Writes the virtual configuration as if it had been found on the hardware; the
                // array is passed by reference and may be changed by the call.
                _serviceContainer.DbmManager.SaveVirtualPhysConfig(0,ref instrumentsArray,true);
                // The device layer's id counter is reset only after the save, and RefreshNetworks
                // then reloads the in-memory networks, resources and history from the database and
                // reassociates them with the device layer.
                _serviceContainer.DamManager.ResetIDsCounter();
                RefreshNetworks();

                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
            finally
            {
                // Runs on success, on exception and on the early acquisition return, closing
                // whatever handle connFD holds.
                this._serviceContainer.DbmManager.CloseConnection(connFD,false);
            }
        }
        /// <summary>
        /// Saves the virtual configuration as the configuration was a real one
        /// netwotk creation 
        /// </summary>
        /// <param name="networks">network 4 service array</param>
        public void SaveVirtualPhysNetworks4Service(PhysicalNetwork4Service[] networks)
        {

            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name,
                  new object[] { networks });
                // Converts the service DTOs to business networks and delegates, so all checks and
                // the database work happen in SaveVirtualPhysNetworks.
                SaveVirtualPhysNetworks(ConversionUtility.ConvertPhysicalNetworksFromService(networks));

                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }

        }
        /// <summary>
        /// Save the logical data of the networks in the database
        /// </summary>
        /// <param name="networks">network array</param>
        /// <param name="logicalDataChange">Which logical change we are upgrading now</param>
        public void SaveLogicalNetworks4Service(PhysicalNetwork4Service[] networks, Enums.LogicalDataChange logicalDataChange)
        {
            // There is no try block here; each Apply method traces, logs and wraps its own
            // failures in a PlantException, and in that case RefreshNetworks is not reached.
            Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);

            // Exactly one kind of logical data is written per call; an unrecognized value only
            // traces a localized warning.
            switch (logicalDataChange)
            {
                case Enums.LogicalDataChange.Maintenance:
                    ApplyMaintenance(networks);
                    break;
                case Enums.LogicalDataChange.Naming:
                    ApplyNaming(networks);
                    break;
                case Enums.LogicalDataChange.Fieldbus:
                    ApplyFieldBus(networks);
                    break;
                default:
                    Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, null,
                        Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
                        Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(this._serviceContainer.Language), 1, 843));
                    break;
            }

            // The in-memory networks are reloaded after every call, including the unrecognized
            // case, so they match the database afterwards.
            RefreshNetworks();
            Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
        }
        /// <summary>
        /// Gets the current networks as they are in memory - list format
        /// </summary>
        public IList<PhysicalNetwork> GetCurrentNetworks()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
                
                // Returns the container's own list object, so changes made by the caller affect
                // the in-memory networks directly.
                IList<PhysicalNetwork> toRet = this._serviceContainer.Networks;
                
                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
               
                return toRet;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }
        /// <summary>
        /// Gets the current networks as they are in memory - array format
        /// </summary>
        public PhysicalNetwork4Service[] GetCurrentNetworksArray()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);

                // Returns a converted array built from the in-memory networks rather than the
                // container's own list.
                PhysicalNetwork4Service[] convertedNetworks = ConversionUtility.ConvertPhysicalNetworks2Service(this._serviceContainer.Networks);

                Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);

                return convertedNetworks;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Builds the description query for one parameter, in the language of the client registered
        /// under key.
        /// </summary>
        private Ixvoto.Renvora.Persistence.ParametersDescriptionFilter BuildFilter(int microFamily, int paramId, string key)
        {
            Ixvoto.Renvora.Persistence.ParametersDescriptionFilter filter = new Ixvoto.Renvora.Persistence.ParametersDescriptionFilter();
            filter.ParamId = paramId;
            // The model id is "MSK" followed by the micro family number; for example micro family
            // 3 gives "MSK3".
            filter.IdModel = "MSK" + microFamily;
            filter.Language = this._serviceContainer.ClientsConnected[key].LanguageClientId;
            return filter;
        }
        /// <summary>
        /// Maps device unit codes to display text; DAM_UM_VOID and DAM_UM_BIN both give an empty
        /// string, and any unlisted code gives "NA".
        /// </summary>
        private string GetUnit(string unit)
        {
            switch (unit)
            {
                case "DAM_UM_CELS":
                    return "°C";
                case "DAM_UM_FAR":
                    return "°F";
                case "DAM_UM_BAR":
                    return "Bar";
                case "DAM_UM_RH":
                    return "Rh";
                case "DAM_UM_VOID":
                    return "";
                case "DAM_UM_PA":
                    return "Pa";
                case "DAM_UM_BIN":
                    return string.Empty;
                case "DAM_UM_PSI":
                    return "Psi";
                case "DAM_UM_VOLT":
                    return "V";
                case "DAM_UM_AMP":
                    return "A";
                case "DAM_UM_HZ":
                    return "Hz";
                case "DAM_UM_PERC":
                    return "%";
                case "DAM_UM_SECONDS":
                    return "s";
                case "DAM_UM_MINUTES":
                    return "m";
                case "DAM_UM_HOURS":
                    return "h";

                // These codes get the unit text followed by a space and "x10", for example "°C
                // x10".
                case "DAM_UM_CELS10":
                    return string.Format("{0} {1}", "°C", "x10");
                case "DAM_UM_SECONDS10":
                    return string.Format("{0} {1}", "s", "x10");
                case "DAM_UM_BAR10":
                    return string.Format("{0} {1}", "Bar", "x10");
                case "DAM_UM_REAMUR":
                    return string.Format("{0} {1}", "°R", "x10");

                // Combined units are joined with slashes, for example "h/m/s".
                case "DAM_UM_CELS_FAR":
                    return string.Format("{0}/{1}", "°C", "°F");
                case "DAM_UM_MIN_SEC":
                    return string.Format("{0}/{1}", "m", "s");
                case "DAM_UM_HOURS_MIN_SEC":
                    return string.Format("{0}/{1}/{2}", "h", "m", "s");
                case "DAM_UM_STRING":
                    return "string";
                default:
                    return "NA";
            }
        }
        /// <summary>
        /// The format uses -decPos fixed decimals: decPos -2 gives "{0:F2}", so 3.14159 becomes
        /// "3.14" in the current culture. The value must be convertible to double.
        /// </summary>
        private string FormatValue(object value, int decPos)
        {
            return String.Format("{0:" + "F" + (-decPos).ToString() + "}", System.Convert.ToDouble(value));
        }
        /// <summary>
        /// Scales a raw value by 10 to the power power; for example 250 with power -1 gives 25.0,
        /// and 25.0 with power 1 would give 250.
        /// </summary>
        private double PowValue(object value, int power)
        {
            return System.Convert.ToDouble(value) * System.Math.Pow(10, power);            
        }
        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so "it's" becomes
        /// "it''s" inside the quoted SQL literals built below.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        private bool IsValid(int serialCode, int instrAddress, int microFamily, 
            int modelCode, int fwRelease, int paramID, string paramValue, int langId, string key)
        {
            // Checks a display value against the parameter's min and max, which come from the
            // processed, usually cached, table; both bounds are inclusive.
            Tracer.Entering(TraceLevel.Verbose, typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);

            // Throws ArgumentException when the id is not in the instrument's table, which the
            // formatted write reports as a PlantException.
            Parameters4Service param = ReadParameterById(serialCode, instrAddress, microFamily, modelCode, fwRelease, paramID, langId, key);
            double val = double.Parse(paramValue);
            bool isValid = true;
            double min = 0;
            double max = 0;
            // A max that is not a number is treated as the label of another parameter, and that
            // parameter's current value is used as the bound; if it cannot be found, the bound is
            // 0.
            if (double.TryParse(param.ParamMax, out max) == false)
                max = GetMaxOrMinFromDto(serialCode, instrAddress, microFamily, modelCode, fwRelease, param, param.ParamMax, langId, key);
            if (val > max)
                isValid = false;
            if (double.TryParse(param.ParamMin, out min) == false)
                min = GetMaxOrMinFromDto(serialCode, instrAddress, microFamily, modelCode, fwRelease, param, param.ParamMin, langId, key);
            // Example: with min "0.0" and max "50.0", a value of "50" is valid and "55" or "-1" is
            // not.
            if (val < min)
                isValid = false;

            Tracer.Exiting(TraceLevel.Verbose, typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            return isValid;
        }
        /// <summary>
        /// Retrieves the value from another parameter supporting numreal names : ex "%DATA%"
        /// </summary>
        /// <returns>0 if it could not be found</returns>
        private double GetMaxOrMinFromDto(int serialCode, int instrAddress, int microFamily,
            int modelCode, int fwRelease, Parameters4Service parameter, string maxOrMin, int langId, string key)
        {
            // Looks up the parameter whose label equals maxOrMin and returns its current, rescaled
            // value. This read is outside the try, so a failure to load the table propagates,
            // while a failed value read is traced and gives 0.
            Collection<Parameters4Service> param = ReadParameters4Service(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
            try
            {
                foreach (Parameters4Service seek in param)
                {
                    Tracer.Trace(TraceLevel.Verbose, this, "param.ParamID/param.ParamLabel: " + seek.ParamID + "/" + seek.ParamLabel, null);
                    Tracer.Trace(TraceLevel.Verbose, this, "maxOrMin: " + maxOrMin, null);
                    // The first parameter whose label matches exactly, including case, is used.
                    if (seek.ParamLabel == maxOrMin)
                    {
                        object tmp = ReadParameterValue(serialCode, instrAddress, microFamily, modelCode, fwRelease, seek);
                        return Convert.ToDouble(tmp);
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, "Parameter not found - ex: " + e.Message, null);
            }
            // Reached when no label matches or the value read fails.
            return 0;
        }
        private object ConvertType(object paramValue, string paramType)
        {
            // The device layer decides the target .NET type for each type name.
            Type dotNetType = _serviceContainer.DamManager.GetDotNetType(paramType);
            return Convert.ChangeType(paramValue, dotNetType);
        }
        private void PrepareForExecution(Collection<InstrumentDTO4Service> instrumentsDTOselected, NetworkDTO4Service networkDTOSelected)
        {
            // The handler is attached once per instance and kept for later runs. Only the counters
            // and the done flag are reset for each run.
            _messageCount = 0;
            _commandsDone = false;
            if (!_commandExecutedAttached)
            {
                this._serviceContainer.DamManager.CommandExecuted += new EventHandler<Ixvoto.Renvora.Service.COMWrapper.CommandEventArgs>(damWrapper_CommandExecuted);
                _commandExecutedAttached = true;
            }
            // With zero instruments, the handler can never make _messageCount equal 0 after an
            // increment, so the run waits for the full timeout. Runs on one instance must not
            // overlap, because the next call overwrites these fields.
            _instrumentsSelected = instrumentsDTOselected.Count;
            _networkDTO = networkDTOSelected;
        }
        private void WaitForExecutionEnd()
        {
            // Polls every 300 ms; the wait ends when the done flag is set or when the elapsed time
            // passes GlobalCommandsTimeout, measured in seconds.
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            bool timeout = false;
            while (!_commandsDone && !timeout)
            {
                System.Threading.Thread.Sleep(300);
                // Checked after each sleep, so the actual wait can exceed the timeout by up to one
                // polling interval.
                timeout = stopWatch.Elapsed.TotalSeconds > _serviceContainer.GlobalCommandsTimeout;
            }
        }
        private Parameters4Service ReadParameterById(int serialCode, int instrAddress, int microFamily,
            int modelCode, int fwRelease, int id, int langId, string key)
        {
            // Uses the same processed table as ReadParameters4Service, so this usually comes from
            // the cache and its ParamMin and ParamMax are already in display units.
            Collection<Parameters4Service> parameters = ReadParameters4Service(serialCode, instrAddress, microFamily, modelCode, fwRelease, key);
            foreach (Parameters4Service param in parameters)
            {
                if (param.ParamID == id) return param;
            }
            Tracer.Trace(TraceLevel.Error, this, "Parameters not found (ID)", null);
            throw new ArgumentException("Parameters not found", "Id");
        }
        private void damWrapper_CommandExecuted(object sender, Ixvoto.Renvora.Service.COMWrapper.CommandEventArgs e)
        {
            // Records this instrument's result on the current run's network, then counts the
            // event; completion is declared when the count equals the number of selected
            // instruments.
            _networkDTO.SetCommandResult(e.Instrument, e.Result);
            _messageCount++;
            // Only an exact match sets the flag, so extra events past the count leave it as
            // already set.
            if (_instrumentsSelected == _messageCount)
                _commandsDone = true;
        }
        /// <summary>
        /// Finds the device having that description complete
        /// </summary>
        /// <param name="devices">device list to look the description into</param>
        /// <param name="descriptionComplete">descriptionComplete string</param>
        /// <returns>null if not found</returns>
        private PhysicalDevice FindDeviceByDescriptionComplete(IList<PhysicalDevice> devices, string descriptionComplete)
        {
            // Returns the first device whose DescriptionComplete is equal, or null if there is
            // none.
            foreach (PhysicalDevice pd in devices)
            {
                if (pd.DescriptionComplete == descriptionComplete)
                    return pd;
            }
            return null;
        }
        /// <summary>
        /// Finds a resource in a list by its name
        /// </summary>
        /// <param name="resources">resource list</param>
        /// <param name="name">name of the resource</param>
        /// <returns>Found - not Found</returns>
        private bool FindResourceByName(IList<PhysicalResource> resources, string name)
        {
            foreach (PhysicalResource pr in resources)
            {
                if (pr.Name == name)
                    return true;
            }
            return false;
        }
        private IList<PhysicalNetwork> CheckNewPhysConfs(IList<PhysicalNetwork> scanNets, IList<PhysicalNetwork> networks)
        {
            // Asks the config database which scanned networks are new, converts those into toRet,
            // and then copies settings, logical devices and resources between them and the
            // in-memory networks that share the same interface port.
            int connFD  = -1;
            IList<PhysicalNetwork> toRet = new List<PhysicalNetwork>();
            try
            {              
                this._serviceContainer.DbmManager.OpenConnection(out connFD, "localhost", "_ConfigDB_x", false);
                ArrayList netsList = new ArrayList();
                ArrayList instrumentsList = new ArrayList();
                ArrayList resourcesList = new ArrayList();
                // Splits the scanned networks into parallel network, instrument and resource
                // lists, which are then turned into the descriptor arrays the database check
                // expects.
                _serviceContainer.DbmManager.ConvertNetworksToArray(scanNets, netsList,instrumentsList, resourcesList);
                System.Array networksArray = this._serviceContainer.DbmManager.ConvertArrayListOfDB_NetworkDescriptor(netsList);
                System.Array instrumentsArray = this._serviceContainer.DbmManager.ConvertArrayListOfDB_InstrumentDescriptor(instrumentsList);
                System.Array resourcesArray = this._serviceContainer.DbmManager.ConvertArrayListOfDB_ResourceDescriptor(resourcesList);
                Array newPhyNetArray;
                Array pairArray;
                System.Array failedArray;
                // The three input arrays are passed by reference. The outputs are the new networks
                // plus the pair and failed arrays, which are only used to build toRet.
                this._serviceContainer.DbmManager.CheckNewPhysConf(
                    connFD,
                    ref networksArray,
                    ref instrumentsArray,
                    ref resourcesArray,
                    out newPhyNetArray,
                    out pairArray,
                    out failedArray);
                // If the database reports nothing new, toRet stays empty and the merge loops below
                // change nothing.
                if (newPhyNetArray != null)
                    this._serviceContainer.DbmManager.ConvertArrayToNetworks(newPhyNetArray, toRet,pairArray, failedArray);
                // Calculate how many parameters according with the number of resources of each device
                int totParam = 0;
                int acqTime = 5; /* It is the minimum allowed according with the Renvora standard application*/
                foreach (PhysicalNetwork pn in networks)
                {
                    totParam += pn.Devices.Count;
                }
                // The acquisition frequency is derived from the total device count of the
                // in-memory networks and truncated; for example 0 devices gives 1 and 1 device
                // gives truncate(2.7999999999999998) = 2.
                acqTime = (int)System.Math.Truncate(1.7999999999999998 * totParam + 1.0);
                // Attach the device profile the config DB not know
                foreach (PhysicalNetwork pn in networks)
                {
                    // Look for a net match
                    foreach (PhysicalNetwork newPn in toRet)
                    {
                        // Only the first new network with the same interface port is merged with
                        // each in-memory network.
                        if (newPn.InterfacePort == pn.InterfacePort)
                        {
                            // Copy relevant networks properties
							newPn.Status = pn.Status;
                            // The new network gets its own AdapterProfile built from the in-memory
                            // one's id, retry and factors, so the two networks do not share the
                            // profile object.
                            newPn.ScanAdapterProfile = new AdapterProfile(pn.ScanAdapterProfile.Id, pn.ScanAdapterProfile.Retry, pn.ScanAdapterProfile.FactorsString);
                            newPn.StartAddress = pn.StartAddress;
                            newPn.StartFamily = pn.StartFamily;
                            newPn.EndAddress = pn.EndAddress;
                            newPn.EndFamily = pn.EndFamily;
                            newPn.MskNumber = pn.MskNumber;
                            newPn.Handle = pn.Handle;
                            newPn.COMPort = pn.COMPort;
                            newPn.Address = pn.Address;
                            newPn.Name = pn.Name;
                            newPn.Protocol = pn.Protocol;
                            newPn.Description = pn.Description;
                            newPn.Notes = pn.Notes;
                            newPn.DeviceType = pn.DeviceType;
                            newPn.ValidateStartDate = pn.ValidateStartDate;
                            newPn.LastModifiedDate = pn.LastModifiedDate;
                            newPn.StandbyFlag = pn.StandbyFlag;
                            newPn.PortType = pn.PortType;
                            // Devices are matched by DescriptionComplete; an in-memory device with
                            // no match in the new network is skipped.
                            for (int i = 0; i < pn.Devices.Count; i++)
                            {
                                // look for the same device by descriptionComplete
                                PhysicalDevice foundPd = FindDeviceByDescriptionComplete(newPn.Devices, pn.Devices[i].DescriptionComplete);
                                if (foundPd == null)
                                    continue;
                                if (pn.Devices[i].LogicalDevice != null)
                                {
                                    // A clone is assigned, so later edits to the new network's
                                    // logical device do not change the in-memory one.
                                    foundPd.LogicalDevice = (LogicalDevice)pn.Devices[i].LogicalDevice.Clone();
                                }
								IList<PhysicalResource> foundResources = FindDeviceByDescriptionComplete(newPn.Devices, pn.Devices[i].DescriptionComplete).Resources;
                                // This changes the in-memory network: the device's resource list
                                // is emptied and refilled with the resource objects of the matched
                                // new device, so both devices then refer to the same resource
                                // instances.
                                pn.Devices[i].Resources.Clear();
                                foreach (PhysicalResource pr in foundResources)
                                {
									pn.Devices[i].Resources.Add(pr);
                                }
                                // After the refill, both lists have the same count, so index j is
                                // valid in foundPd.Resources, and every resource gets the computed
                                // acquisition frequency.
                                for (int j = 0; j < pn.Devices[i].Resources.Count; j++)
                                {
                                    // here we have the same resources - the same list
                                    foundPd.Resources[j].AcqFrequency = acqTime;
                                }
                            }
                            // Stops after the first port match and moves on to the next in-memory
                            // network.
                            break;
                        }
                    }
                }
                return toRet;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, which is DiscoverNetworks, where the exception is
                // traced, logged and wrapped.
                throw ex;
            }
            finally
            {
                // Closes the database connection on both success and failure.
                _serviceContainer.DbmManager.CloseConnection(connFD,false);
            }
        }
        private void RefreshNetworks()
        {
            // Replaces the container's networks, resources and configuration history with freshly
            // loaded copies from the database.
            Ixvoto.Renvora.Business.NetworksManager nm = new Ixvoto.Renvora.Business.NetworksManager();
            this._serviceContainer.Networks = nm.LoadDetachedNetworks();
            this._serviceContainer.Resources = nm.LoadDetachedResources();
            this._serviceContainer.NetConfigHistory = nm.LoadNetConfigHistory();
            // Runs after the new network list has been assigned, so the device layer is
            // reassociated with the reloaded objects and not with the old ones.
            this._serviceContainer.DamManager.NetworksReAssociationDamAndDb(this._serviceContainer.Networks);
        }
        private void ApplyMaintenance(PhysicalNetwork4Service[] networks)
        {
            Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            int connFD = -1;
            int flgfail = 0;
            try
            {
                // One connection is used for all updates and closed in the finally block. The
                // failure flag from each statement is not checked, so only exceptions stop the
                // loop.
                this._serviceContainer.DbmManager.OpenConnection(out connFD, "localhost", "_ConfigDB_x", false);
                foreach (PhysicalNetwork4Service pn in networks)
                {
                    // Networks that are not enabled are skipped with a localized warning, so their
                    // devices keep their stored values.
                    if (pn.Status == Enums.PhysicalNetworkStatus.Enabled)
                    {
                        foreach (PhysicalDevice4Service pd in pn.Devices)
                        {
                            foreach (LogicalResource4Service res in pd.LogicalDevice.Resources)
                            {
                                string updResources;
                                // Writes 1 or 0 for the resource's stand-by flag; each device must
                                // have a LogicalDevice, because its resources are read here.
                                updResources = String.Format(" UPDATE PhysResources SET StandByFlag = '{0}' WHERE ID_PhysResource = '{1}' ", res.StandByFlag ? 1 : 0, EscapeSqlValue(res.Id));
                                _serviceContainer.DbmManager.ExecuteSQLOnly(out flgfail, updResources, connFD);
                            }
                        }
                    }
                    else 
                    {
                        Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, null, 
                            Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
                            Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(this._serviceContainer.Language), 1, 1275));
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);                
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);                
            }
            finally
            {
                _serviceContainer.DbmManager.CloseConnection(connFD,false);
            }
            Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
        }
        private void ApplyNaming(PhysicalNetwork4Service[] networks)
        {
            Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            int connFD = -1;
            int flgfail = 0;
            try
            {
                // Writes the logical names of enabled networks' devices and resources in one
                // connection; disabled networks are skipped with a warning, as in
                // ApplyMaintenance.
                this._serviceContainer.DbmManager.OpenConnection(out connFD, "localhost", "_ConfigDB_x", false);
                foreach (PhysicalNetwork4Service pn in networks)
                {
                    if (pn.Status == Enums.PhysicalNetworkStatus.Enabled)
                    {
                        foreach (PhysicalDevice4Service pd in pn.Devices)
                        {
                            string updInstr;

                            // Renames the virtual instrument identified by the logical device id;
                            // the name and id go through EscapeSqlValue before being placed
                            // between quotes.
                            updInstr = String.Format(" UPDATE VirtualInstruments SET Name = '{0}' WHERE ID_VirtualInstrument = '{1}'", EscapeSqlValue(pd.LogicalDevice.Name), EscapeSqlValue(pd.LogicalDevice.Id));
                            _serviceContainer.DbmManager.ExecuteSQLOnly(out flgfail, updInstr, connFD);

                            foreach (LogicalResource4Service res in pd.LogicalDevice.Resources)
                            {
                                string updResources;
                                // Updates each virtual resource's name and alarm input delay in
                                // one statement.
                                updResources = String.Format(" UPDATE VirtualResources SET Name = '{0}', AlmDelayIn = '{1}' WHERE ID_VirtualResource = '{2}' ", EscapeSqlValue(res.Name), EscapeSqlValue(res.AlarmDelayIn), EscapeSqlValue(res.Id));
                                _serviceContainer.DbmManager.ExecuteSQLOnly(out flgfail, updResources, connFD);
                            }
                        }
                    }
                    else
                    {
                        Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, null,
                            Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
                            Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(this._serviceContainer.Language), 1, 1275));
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
            finally
            {
                _serviceContainer.DbmManager.CloseConnection(connFD,false);
            }
            Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
        }
        private void ApplyFieldBus(PhysicalNetwork4Service[] networks)
        {
            Tracer.Entering(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
            int connFD = -1;
            int flgfail = 0;
            try
            {

                // Writes each enabled network's device adapter profile into the physical
                // instrument row, using one connection that is closed in the finally block.
                this._serviceContainer.DbmManager.OpenConnection(out connFD, "localhost", "_ConfigDB_x", false);
                foreach (PhysicalNetwork4Service pn in networks)
                {
                    if (pn.Status == Enums.PhysicalNetworkStatus.Enabled)
                    {
                        foreach (PhysicalDevice4Service pd in pn.Devices)
                        {
                            string updInstr;
                            // The adapter profile and id are both escaped and quoted before being
                            // placed in the statement.
                            updInstr = String.Format(" UPDATE PhysInstruments SET AdapterProfile ='{0}' WHERE ID_PhysInstrument = '{1}'",EscapeSqlValue(pd.AdapterProfile),EscapeSqlValue(pd.Id));
                            _serviceContainer.DbmManager.ExecuteSQLOnly(out flgfail, updInstr, connFD);
                        }
                    }
                    else
                    {
                        Tracer.Trace(TraceLevel.Warning, this, MethodBase.GetCurrentMethod().Name, null,
                            Ixvoto.Dictionary.DictionaryFacade.GetDictionaryItem(
                            Ixvoto.Dictionary.DictionaryFacade.GetCultureCodeFromLanguageID(this._serviceContainer.Language), 1, 1275));
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                throw new PlantException(ex);
            }
            finally
            {
                _serviceContainer.DbmManager.CloseConnection(connFD,false);
            }
            Tracer.Exiting(typeof(RenvoraPlantCommands), MethodBase.GetCurrentMethod().Name, null);
        }
        #endregion
    }
}
