/*
 * Builds, destroys, saves and restores the module's registry of network interfaces, and exposes
 * the driver folder. SaveConfiguration serializes the registry and appends a checksum, and
 * LoadConfiguration checks that checksum before deserializing. LoadConfiguration then swaps in a
 * fresh registry and starts reconstruction of each usable interface. A shared counter, set before
 * any reconstruction starts and decremented by networkInterface_ReconstructionComplete, decides
 * when ConfigurationLoaded fires with the per-interface statuses. Invalid data raises the event
 * with null, and an input with no usable interfaces raises it with an empty dictionary.
 */
namespace Ixvoto.DataAcquisition.Engine
{
    using System;
    using System.Collections.Generic;
    
    using Ixvoto.Constants;
    using Ixvoto.Common;
    using Ixvoto.BusinessObjects;
    using Ixvoto.BusinessObjects.Settings;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Common.Interfaces;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using BinaryConversion;

    public partial class DataAcquisitionModule : IDataAcquisitionModule
    {
        public string DriverFolder
        {
            get
            {
                // A null or empty folder falls back to the default, and the default is stored in
                // the field, so later reads return it without checking again.
                if (string.IsNullOrEmpty(this._driverFolder))
                    this._driverFolder = defaultDriverFolder;
                return this._driverFolder;
            }
            set
            {
                this._driverFolder = value;
            }
        }

        public void PreLoadDrivers()
        {
            // LogLoadedDrivers runs inside an Activity given a ten-minute span; reading Drivers
            // there is what creates the driver keeper if none exists yet.
            Activity activity = new Activity("PreLoadDrivers", new Action(this.LogLoadedDrivers), TimeSpan.FromMinutes(10));
            ((Activity<object, object>)activity).Execute();
        }

        void LogLoadedDrivers()
        {
            DriverKeeper driverKeeper = this.Drivers;
            EngineLog.AddMessage(EngineLogClass.Info, driverKeeper.DriversList.Count.ToString() + " drivers are loaded");
        }

        public IDaNetworkInterface CreateInterface(uint id, string networkDescription, InterfaceSettings interfaceSettings, FieldbusPolicy timingPolicy)
        {
            // Only the bits kept by ProtocolFilter are passed on as the protocol, and the
            // AllowRemoteDevices flag, tested separately, becomes the isExportable argument.
            return this.CreateInterface(id, networkDescription, interfaceSettings.NetworkProtocol & NetworkProtocol.ProtocolFilter, interfaceSettings.InterfaceType, interfaceSettings.ListOfSerialSettings, (NetworkProtocol.AllowRemoteDevices == (interfaceSettings.NetworkProtocol & NetworkProtocol.AllowRemoteDevices)), timingPolicy);
        }
        
        public bool DestroyInterface(uint id)
        {
            // An unknown id returns false without side effects; a known one is disposed before it
            // is removed from the registry.
            if (!this._networkInterfaces.ContainsKey(id))
                return false;
            this._networkInterfaces[id].Dispose();

            return this._networkInterfaces.Remove(id);
        }

        public void DestroyAllInterfaces()
        {
            // Scanning and auto acquisition are stopped before each interface is disposed, and the
            // registry is cleared only after the loop, because removing entries while enumerating
            // the dictionary would throw.
            foreach (NetworkInterface networkInterface in this._networkInterfaces.Values)
            {
                networkInterface.StopScan();
                networkInterface.StopAutoAcquisition();
                networkInterface.Dispose();
            }
            this._networkInterfaces.Clear();
        }

        public byte[] SaveConfiguration()
        {
            ObjectBinarizer archiver = new ObjectBinarizer();
            archiver.SerializeObject(this.InterfaceRegistry);

            byte[] datas = archiver.ToBytes();
            // Two zero bytes are appended before the checksum is computed over the full buffer;
            // LoadConfiguration verifies over the full length with the same CRC mode, so both
            // sides must keep this layout.
            byte[] newDatas = ByteConversions.Merge(datas, new byte[2]);
            datas = newDatas;

            PolynomialCrc crc = new PolynomialCrc();
            crc.ComputeAndAdd(datas, datas.Length, CrcMode.New);
            return datas;
        }
        
        public void LoadConfiguration(byte[] datas)
        {
            bool useless = false;
            Dictionary<uint, NetworkInterface> localReferenceDic = null;

            PolynomialCrc crc = new PolynomialCrc();
            // A checksum mismatch skips deserialization entirely and takes the invalid-data path
            // below.
            if (!crc.Verify(datas, datas.Length, CrcMode.New))
            {
                useless = true;
            }
            else
            {
                ObjectBinarizer unarchiver = new ObjectBinarizer();
                unarchiver.SetPayload(datas);
                try
                {
                    object o = unarchiver.DeserializeObject(0);
                    localReferenceDic = o as Dictionary<uint, NetworkInterface>;
                }
                catch
                {
                    useless = true;
                }
            }

            if (useless)
            {
                EngineLog.AddMessage(EngineLogClass.Debug, "Configuration download received string is not valid");
                // Subscribers receive null to tell an invalid payload apart from a valid but empty
                // one.
                OnConfigurationLoaded(null);
                return;
            }

            // Despite its name, this list holds the keys that are kept: interfaces whose
            // SettingsAreMissing returns false are the only ones reconstructed, and the rest are
            // dropped.
            List<uint> keysToRemove = new List<uint>();
            foreach (KeyValuePair<uint, NetworkInterface> meanKeyValuePair in localReferenceDic)
            {
                NetworkInterface meanNI = meanKeyValuePair.Value;

                if (!meanNI.SettingsAreMissing())
                {
                    keysToRemove.Add(meanKeyValuePair.Key);
                }
            }

            // The registry is replaced with an empty dictionary, so after loading it holds only
            // the interfaces re-added in the loop below.
            this.InterfaceRegistry = new Dictionary<uint, NetworkInterface>();
            // The counter must be set before any ReconstructConnection call, because the
            // completion handler decrements it and fires the event at zero; for example, with
            // three kept interfaces it starts at 3 and the third completion raises
            // ConfigurationLoaded.
            this.NumberOfInterfacesAwaitedBeforeLoadConfCompleted = (uint)keysToRemove.Count;

            if (this.NumberOfInterfacesAwaitedBeforeLoadConfCompleted == 0)
            {
                OnConfigurationLoaded(new Dictionary<uint,NetworkInterfaceStatus>());
                return;
            }

            foreach (uint meanKey in keysToRemove)
            {
                NetworkInterface meanNI = localReferenceDic[meanKey];

                // Add accepted interface and reconstruct it
                this.InterfaceRegistry.Add(meanKey, meanNI);

                // Each interface gets this module as its owner and the completion handler is
                // attached before reconstruction starts, so a completion cannot be missed.
                meanNI.Dam = this;
                meanNI.ReconstructionComplete += this.networkInterface_ReconstructionComplete;
                meanNI.ReconstructConnection();

                // The calling thread pauses five seconds after starting each reconstruction, so
                // loading n interfaces blocks the caller for about 5·n seconds.
                System.Threading.Thread.Sleep(5000);
            }
        }

        void networkInterface_ReconstructionComplete(object sender, EventArgs<NetworkInterfaceStatus> e)
        {
            // The event fires only when the count reaches exactly zero, after every reconstruction
            // started by LoadConfiguration has reported back.
            this.NumberOfInterfacesAwaitedBeforeLoadConfCompleted--;
            if (this.NumberOfInterfacesAwaitedBeforeLoadConfCompleted == 0)
            {
                Dictionary<uint, NetworkInterfaceStatus> result = ComputeListOfInterfacesStatus();
                OnConfigurationLoaded(result);
            }
        }

        void OnConfigurationLoaded(Dictionary<uint, NetworkInterfaceStatus> dic)
        {
            if (ConfigurationLoaded != null)
            {
                ConfigurationLoaded(this, new EventArgs<Dictionary<uint, NetworkInterfaceStatus>>(dic));
            }
        }

        Dictionary<uint, NetworkInterfaceStatus> ComputeListOfInterfacesStatus()
        {
            // Builds a new key-to-status snapshot of the current registry, read at the moment the
            // last reconstruction completes.
            Dictionary<uint, NetworkInterfaceStatus> result = new Dictionary<uint, NetworkInterfaceStatus>();
            foreach (KeyValuePair<uint, NetworkInterface> meanKeyValuePair in this.InterfaceRegistry)
            {
                uint meanKey = meanKeyValuePair.Key;
                NetworkInterface meanNI = meanKeyValuePair.Value;

                result.Add(meanKey, meanNI.NetworkInterfaceStatus);
            }
            return result;
        }

        public event EventHandler<EventArgs<Dictionary<uint, NetworkInterfaceStatus>>> ConfigurationLoaded;

        private IDaNetworkInterface CreateInterface(uint id, string networkDescription, NetworkProtocol protocol, InterfaceType interfaceType, ListOfPortSettings list, 
            bool isExportable, FieldbusPolicy timingPolicy)
        {
            // A duplicate id throws, a protocol and hardware combination rejected by
            // AllowedConfigurations returns null, and an interface whose IsItOK is false is not
            // registered and also yields null.
            BugBuster.ListOfPortSettingsIsEmpty("should not happen", list);

            if (this._networkInterfaces.ContainsKey(id))
            {
                throw new Exception("Network interface id already exists");
            }

            if (false == AllowedConfigurations.IsItAllowed(protocol, interfaceType.HardwareType, isExportable))
            {
                return null;
            }

            NetworkInterface networkInterface = new NetworkInterface(id, networkDescription, protocol, interfaceType, list, isExportable,  timingPolicy, this);
            if (networkInterface.IsItOK)
            {
                this._networkInterfaces.Add(id, networkInterface);
                // The description is set again after the interface is registered, even though it
                // was already passed to the constructor.
                networkInterface.Description = networkDescription;
                return networkInterface;
            }

            return null;
        }

        /// <summary>
        /// Gives access to the same dictionary as _networkInterfaces, not a copy; the private
        /// setter replaces that instance outright.
        /// </summary>
        internal Dictionary<uint, NetworkInterface> InterfaceRegistry
        {
            get
            {
                return this._networkInterfaces;
            }
            private set
            {
                this._networkInterfaces = value;
            }
        }

        uint NumberOfInterfacesAwaitedBeforeLoadConfCompleted
        {
            get
            {
                return this._numberOfInterfacesAwaitedBeforeLoadConfCompleted;
            }
            // Each assignment, including every decrement made by the completion handler, writes a
            // debug log line with the new value.
            set
            {
                this._numberOfInterfacesAwaitedBeforeLoadConfCompleted = value;
                EngineLog.AddMessage(EngineLogClass.Debug, "Setting interfaces awaited number to " + this._numberOfInterfacesAwaitedBeforeLoadConfCompleted);
            }
        }
    }
}
