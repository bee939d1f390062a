// Stand-in for the DAMSERVER COM server (DAMClass of Interop.DAMSERVERLib): a device host serving the
// network of its data file (DamPlant). Only the members the project calls; events are raised on a
// worker thread after the call returns, as the server posts them to its clients. The protection key
// is absent: GetProtectionInfo reports no licence (demo mode, zero counts).
using System;
using System.Collections.Generic;
using System.Threading;

namespace DAMSERVERLib
{
    public class DAMClass
    {
        private const int FIRST_HANDLE = 100;
        private const int ACQUISITION_TICK = 1000;

        private static readonly List<DAMClass> _clients = new List<DAMClass>();
        private static Timer _acquisitionTimer;
        private static readonly Dictionary<string, Timer> _displayTimers = new Dictionary<string, Timer>();
        private static int _ticks;

        public virtual event _IDAMEvents_EvLinkLostEventHandler EvLinkLost;
        public virtual event _IDAMEvents_EvNetworkInterfaceFoundEventHandler EvNetworkInterfaceFound;
        public virtual event _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler EvSearchNetworkInterfaceEnd;
        public virtual event _IDAMEvents_EvInstrumentEventHandler EvInstrument;
        public virtual event _IDAMEvents_EvScanInstrumentsEndEventHandler EvScanInstrumentsEnd;
        public virtual event _IDAMEvents_Pe01EventHandler Pe01;
        public virtual event _IDAMEvents_EvNetworkCommandFailureEventHandler EvNetworkCommandFailure;
        public virtual event _IDAMEvents_EvAcquiredResourcesEventHandler EvAcquiredResources;
        public virtual event _IDAMEvents_EvDemoTimeoutEventHandler EvDemoTimeout;

        public DAMClass()
        {
            lock (_clients)
            {
                _clients.Add(this);
            }
        }

        private static DamPlant Plant
        {
            get { return DamPlant.Instance; }
        }

        private static void Later(Action action)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(50);
                action();
            });
        }

        private static UDTInstrumentInfo Info(int address, int family, int model, int version)
        {
            UDTInstrumentInfo info = new UDTInstrumentInfo();
            info.address = address;
            info.family_msb = family / 256;
            info.family_lsb = family % 256;
            info.device_code_msb = model / 256;
            info.device_code_lsb = model % 256;
            info.version_msb = version / 256;
            info.version_lsb = version % 256;
            return info;
        }

        private static DamInstrument Find(int handle, int address)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            return networkInterface == null ? null : networkInterface.FindInstrument(address);
        }

        #region Interfaces and scan

        public virtual void stop()
        {
            lock (_clients)
            {
                _clients.Remove(this);
            }
        }

        /// <summary>
        /// Gives a handle for each port the plant has an interface on (-1 for the others), then
        /// reports each interface found and the end of the search on every port.
        /// </summary>
        public virtual void SearchNetworkInterface(ref Array ports, out Array handles)
        {
            int[] result = new int[ports.Length];
            List<DamInterface> found = new List<DamInterface>();
            for (int i = 0; i < ports.Length; i++)
            {
                int port = Convert.ToInt32(ports.GetValue(i));
                DamInterface networkInterface = Plant.Interfaces.Find(n => n.Port == port);
                if (networkInterface != null)
                {
                    networkInterface.Handle = FIRST_HANDLE + Plant.Interfaces.IndexOf(networkInterface);
                    found.Add(networkInterface);
                }
                result[i] = networkInterface == null ? -1 : networkInterface.Handle;
            }
            handles = result;
            Later(delegate
            {
                foreach (DamInterface networkInterface in found)
                {
                    UDTInstrumentInfo info = Info(0, networkInterface.Family, 0, networkInterface.Version);
                    if (EvNetworkInterfaceFound != null) EvNetworkInterfaceFound(networkInterface.Handle, ref info, 0);
                }
                foreach (int handle in result)
                {
                    if (EvSearchNetworkInterfaceEnd != null) EvSearchNetworkInterfaceEnd(handle);
                }
            });
        }

        /// <summary>
        /// Reports every instrument whose address lies in the range, then the end of the scan.
        /// </summary>
        public virtual void ScanNetwork(int handle, int fromaddr, int toaddr)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            Later(delegate
            {
                if (networkInterface != null)
                {
                    foreach (DamInstrument instrument in networkInterface.Instruments)
                    {
                        if (instrument.Address < fromaddr || instrument.Address > toaddr) continue;
                        UDTInstrumentInfo info = Info(instrument.Address, instrument.Family, instrument.Model, instrument.Version);
                        if (EvInstrument != null) EvInstrument(handle, ref info);
                    }
                }
                if (EvScanInstrumentsEnd != null) EvScanInstrumentsEnd(handle);
            });
        }

        public virtual void AddInstrument(int handle, ref UDTInstrumentInfo info)
        {
            if (Plant.ByHandle(handle) == null)
            {
                throw new ArgumentException("Unknown network handle " + handle);
            }
        }

        public virtual void ResetInstrumentsList(int handle)
        {
        }

        public virtual void RemoveInterface(int handle)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            if (networkInterface != null)
            {
                networkInterface.Acquiring = false;
                networkInterface.Handle = -1;
            }
        }

        public virtual DAM_RETURN_CODE GetSerialCodeFromHandle(int handle, ref int serialnumber)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            if (networkInterface == null) return DAM_RETURN_CODE.RET_ERROR;
            serialnumber = networkInterface.SerialCode;
            return DAM_RETURN_CODE.RET_OK;
        }

        public virtual DAM_RETURN_CODE GetHandleFromSerialCode(int serialcode, ref int handle)
        {
            DamInterface networkInterface = Plant.Interfaces.Find(n => n.SerialCode == serialcode && n.Handle >= 0);
            if (networkInterface == null) return DAM_RETURN_CODE.RET_ERROR;
            handle = networkInterface.Handle;
            return DAM_RETURN_CODE.RET_OK;
        }

        public virtual void SetCommParProfile(int handle, DAM_INT_COMMPAR_PROFILE profile, int retry, ref Array factors)
        {
        }

        public virtual void SetSessionCommParProfile(int handle, DAM_INT_COMMPAR_PROFILE profile)
        {
        }

        /// <summary>
        /// No protection key is present: not valid, demo mode, no networks or instruments allowed.
        /// </summary>
        public virtual void GetProtectionInfo(ref UDTProtectionInfo info)
        {
            info = new UDTProtectionInfo();
            info.is_valid = 0;
            info.is_demo_mode = 1;
        }

        #endregion

        #region Models, parameters and resources

        public virtual DAM_RETURN_CODE GetModelInfo(ref UDTTargetModel target, out string name, out string description, out Array groups)
        {
            int family = target.family_msb * 256 + target.family_lsb;
            int model = target.device_code_msb * 256 + target.device_code_lsb;
            foreach (DamInterface networkInterface in Plant.Interfaces)
            {
                DamInstrument instrument = networkInterface.Instruments.Find(i => i.Family == family && i.Model == model);
                if (instrument != null)
                {
                    name = instrument.Mnemonic;
                    description = instrument.Description;
                    groups = new string[] { instrument.Mnemonic };
                    return DAM_RETURN_CODE.RET_OK;
                }
            }
            name = null;
            description = null;
            groups = new string[0];
            return DAM_RETURN_CODE.RET_UNKNOWN;
        }

        public virtual DAM_RETURN_CODE GetParametersInfo(int handle, ref UDTTargetModel target, int group, out Array parameters)
        {
            DamInstrument instrument = Find(handle, target.address);
            if (instrument == null)
            {
                parameters = new UDTParamInfo[0];
                return DAM_RETURN_CODE.RET_ERROR;
            }
            UDTParamInfo[] result = new UDTParamInfo[instrument.Parameters.Count];
            for (int i = 0; i < result.Length; i++)
            {
                DamParameter parameter = instrument.Parameters[i];
                result[i].id = parameter.Id;
                result[i].tag = parameter.Tag;
                result[i].type = parameter.Type;
                result[i].min_type = DAM_VAL.DAM_VAL_ABSOLUTE;
                result[i].min_val = parameter.Min;
                result[i].max_type = DAM_VAL.DAM_VAL_ABSOLUTE;
                result[i].max_val = parameter.Max;
                result[i].default_val = parameter.Value;
                result[i].um = parameter.Um;
                result[i].dec_point_pos = parameter.DecPos;
                result[i].write_enable = 1;
            }
            parameters = result;
            return DAM_RETURN_CODE.RET_OK;
        }

        public virtual DAM_RETURN_CODE ReadSingleParameter(int handle, ref UDTInstrumentInfo target, int id_param, ref object value)
        {
            DamInstrument instrument = Find(handle, target.address);
            if (instrument == null) return DAM_RETURN_CODE.RET_ERROR;
            DamParameter parameter = instrument.FindParameter(id_param);
            if (parameter == null) return DAM_RETURN_CODE.DAM_RETURN_CODE_PARAMETER_NOT_FOUND;
            value = parameter.Value;
            return DAM_RETURN_CODE.RET_OK;
        }

        /// <summary>
        /// Stores the raw value; a number outside the parameter limits is refused.
        /// </summary>
        public virtual DAM_RETURN_CODE WriteSingleParameter(int handle, ref UDTInstrumentInfo target, int id_param, ref object value)
        {
            DamInstrument instrument = Find(handle, target.address);
            if (instrument == null) return DAM_RETURN_CODE.RET_ERROR;
            DamParameter parameter = instrument.FindParameter(id_param);
            if (parameter == null) return DAM_RETURN_CODE.DAM_RETURN_CODE_PARAMETER_NOT_FOUND;
            if (parameter.Type != DAM_TYPE.DAM_TYPE_STRING)
            {
                double number = Convert.ToDouble(value);
                if (number < parameter.Min || number > parameter.Max) return DAM_RETURN_CODE.DAM_RETURN_WRITE_ERROR;
                parameter.Value = (int)number;
            }
            else
            {
                parameter.Value = Convert.ToString(value);
            }
            return DAM_RETURN_CODE.RET_OK;
        }

        /// <summary>
        /// Armed analog and digital inputs with their units and resolutions, and the codes of the
        /// alarms and states of the instrument.
        /// </summary>
        public virtual void GetIoConfiguration(int handle, byte addr, out Array digin, out Array anin, out Array um, out Array mult, out Array alarms, out Array states)
        {
            DamInstrument instrument = Find(handle, addr);
            List<DamResource> resources = instrument == null ? new List<DamResource>() : instrument.Resources;
            int analogs = 0, digitals = 0;
            foreach (DamResource resource in resources)
            {
                if (resource.Type == DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_ANALOG_INPUT) analogs = Math.Max(analogs, resource.Index + 1);
                if (resource.Type == DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_DIGITAL_INPUT) digitals = Math.Max(digitals, resource.Index + 1);
            }
            byte[] analogArmed = new byte[analogs];
            int[] units = new int[analogs];
            int[] resolutions = new int[analogs];
            byte[] digitalArmed = new byte[digitals];
            List<int> alarmCodes = new List<int>();
            List<int> stateCodes = new List<int>();
            foreach (DamResource resource in resources)
            {
                switch (resource.Type)
                {
                    case DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_ANALOG_INPUT:
                        analogArmed[resource.Index] = 1;
                        units[resource.Index] = resource.Um;
                        resolutions[resource.Index] = resource.Resolution;
                        break;
                    case DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_DIGITAL_INPUT:
                        digitalArmed[resource.Index] = 1;
                        break;
                    case DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_ALARM:
                        alarmCodes.Add(resource.Code);
                        break;
                    case DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_STATE:
                        stateCodes.Add(resource.Code);
                        break;
                }
            }
            digin = digitalArmed;
            anin = analogArmed;
            um = units;
            mult = resolutions;
            alarms = alarmCodes.ToArray();
            states = stateCodes.ToArray();
        }

        /// <summary>
        /// Current values of the resources of one type of an instrument, in resource order.
        /// </summary>
        public virtual void GetResourcesValueSync(int handle, byte addr, DAM_RESOURCE_TYPE restype, out Array values)
        {
            List<float> result = new List<float>();
            DamInstrument instrument = Find(handle, addr);
            if (instrument != null)
            {
                foreach (DamResource resource in instrument.Resources)
                {
                    if (resource.Type == restype) result.Add(resource.Value);
                }
            }
            values = result.ToArray();
        }

        #endregion

        #region Acquisition

        public virtual void AcquisitionConfig(int handle, DAM_RES_OPER oper, ref Array info)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            if (networkInterface == null) return;
            lock (networkInterface.AcquisitionList)
            {
                if (oper != DAM_RES_OPER.DAM_RES_OPER_ADD) networkInterface.AcquisitionList.Clear();
                if (oper == DAM_RES_OPER.DAM_RES_OPER_REMOVE_ALL) return;
                foreach (UDTResourceDefinition definition in info)
                {
                    if (oper == DAM_RES_OPER.DAM_RES_OPER_REMOVE)
                        networkInterface.AcquisitionList.RemoveAll(d => d.id == definition.id);
                    else
                        networkInterface.AcquisitionList.Add(definition);
                }
            }
        }

        public virtual void StartAcquisition(int handle)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            if (networkInterface == null) return;
            networkInterface.Acquiring = true;
            lock (_clients)
            {
                if (_acquisitionTimer == null)
                    _acquisitionTimer = new Timer(AcquisitionTick, null, ACQUISITION_TICK, ACQUISITION_TICK);
            }
        }

        public virtual void StopAcquisition(int handle)
        {
            DamInterface networkInterface = Plant.ByHandle(handle);
            if (networkInterface != null) networkInterface.Acquiring = false;
        }

        /// <summary>
        /// Every second, sends each client the resources of the acquisition list whose sample time
        /// (in seconds) has come round.
        /// </summary>
        private static void AcquisitionTick(object state)
        {
            int tick = Interlocked.Increment(ref _ticks);
            int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            foreach (DamInterface networkInterface in Plant.Interfaces)
            {
                if (!networkInterface.Acquiring) continue;
                List<UDTAcquiredResource> acquired = new List<UDTAcquiredResource>();
                lock (networkInterface.AcquisitionList)
                {
                    foreach (UDTResourceDefinition definition in networkInterface.AcquisitionList)
                    {
                        if (definition.sample_time > 1 && tick % definition.sample_time != 0) continue;
                        DamInstrument instrument = networkInterface.FindInstrument(definition.address);
                        DamResource resource = instrument == null ? null
                            : instrument.Resources.Find(r => r.Type == definition.type && r.Index == definition.index);
                        UDTAcquiredResource value = new UDTAcquiredResource();
                        value.net_address = definition.address;
                        value.type = definition.type;
                        value.index = definition.index;
                        value.id = definition.id;
                        value.value = resource == null ? 0 : resource.Value;
                        value.nolink = resource == null ? 1 : 0;
                        value.timestamp = now;
                        acquired.Add(value);
                    }
                }
                if (acquired.Count == 0) continue;
                foreach (DAMClass client in Clients())
                {
                    Array values = acquired.ToArray();
                    if (client.EvAcquiredResources != null) client.EvAcquiredResources(networkInterface.Handle, ref values);
                }
            }
        }

        private static DAMClass[] Clients()
        {
            lock (_clients)
            {
                return _clients.ToArray();
            }
        }

        #endregion

        #region Commands

        // A command's result as the clients read it: 2 done, 1 not activated (no such device, or an
        // extended command the device doesn't offer).
        public virtual void NetworkCommand(int handle, byte address, DAM_NETWORK_COMMAND cmd, int mode)
        {
            int result = Find(handle, address) == null ? 1 : 2;
            Later(delegate
            {
                if (EvNetworkCommandFailure != null) EvNetworkCommandFailure(handle, address, cmd, result);
            });
        }

        public virtual void NetworkCommandExt(int handle, byte addr, DAM_COMMAND_EXT cmd, string strValue)
        {
            DamInstrument instrument = Find(handle, addr);
            int result = (instrument == null || !instrument.ExtendedCommands.Contains((int)cmd)) ? 1 : 2;
            Later(delegate
            {
                if (EvNetworkCommandFailure != null) EvNetworkCommandFailure(handle, addr, (DAM_NETWORK_COMMAND)cmd, result);
            });
        }

        public virtual void GetNetworkCommandExt(int handle, byte addr, out Array cmdList)
        {
            DamInstrument instrument = Find(handle, addr);
            cmdList = instrument == null ? new int[0] : instrument.ExtendedCommands.ToArray();
        }

        #endregion

        #region Remote display

        /// <summary>
        /// Starts (start = 1) or stops (start = 0) sending the display of an instrument every
        /// interval milliseconds.
        /// </summary>
        public virtual void Pm02(int handle, byte address, int start, int interval)
        {
            string key = handle + "|" + address;
            lock (_displayTimers)
            {
                Timer timer;
                if (_displayTimers.TryGetValue(key, out timer))
                {
                    timer.Dispose();
                    _displayTimers.Remove(key);
                }
                DamInstrument instrument = Find(handle, address);
                if (start != 0 && instrument != null)
                {
                    _displayTimers.Add(key, new Timer(delegate
                    {
                        Array buffer = (byte[])instrument.Display.Clone();
                        if (Pe01 != null) Pe01(handle, address, ref buffer);
                    }, null, 0, Math.Max(interval, 100)));
                }
            }
        }

        /// <summary>
        /// A key pressed (press = 1) on the remote display shows its code in the last two
        /// characters of the instrument display until it is released.
        /// </summary>
        public virtual void Pm01(int handle, byte address, int button, int press)
        {
            DamInstrument instrument = Find(handle, address);
            if (instrument == null) return;
            string code = press != 0 ? (button % 100).ToString("00") : "  ";
            instrument.Display[instrument.Display.Length - 2] = (byte)code[0];
            instrument.Display[instrument.Display.Length - 1] = (byte)code[1];
        }

        #endregion
    }
}
