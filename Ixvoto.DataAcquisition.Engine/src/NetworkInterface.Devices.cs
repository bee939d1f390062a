/*
 * Keeps the device lists, scan and acquisition state, interface key and events of a network
 * interface. Scans and acquisition loops start by forwarding requests through ForwardDamRequest,
 * and the internal On methods report their outcome by updating the flags and counters held here
 * and raising the matching events. RegisterDevices copies detected devices, found by address, into
 * the registered collection, which the acquisition loop and the loop time estimates work from.
 * Acquisition keeps itself going: each completed loop forwards the planner request for the next
 * one until StopAutoAcquisition clears the flag.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Operations;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Requests;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine
{
    public partial class NetworkInterface
    {
        /// <summary>
        /// Null until GetDAMInterfaceForRead creates it; InterfaceKey and GetInterfaceKey both hand
        /// out this same object.
        /// </summary>
        private InterfaceKey _interfaceKey;
        /// <summary>
        /// Set by StartScanForDevices and cleared by OnScanCompleted or StopScan.
        /// </summary>
        private bool _isScanningDevices;
        /// <summary>
        /// Counts resource scans not yet reported by OnResourceFound; the report that brings it to
        /// zero raises ScanForResourcesTerminated.
        /// </summary>
        private int _resourceScansPending;
        /// <summary>
        /// Read by OnAcquisitionLoopCompleted to decide whether another loop is planned.
        /// </summary>
        private bool _isAcquiring;
        /// <summary>
        /// Holds the duration reported with the latest completed loop; it is zero before any loop.
        /// </summary>
        private uint _measuredLoopTime;

        #region Devices
        /// <summary>
        /// Devices found by the scans and not registered.
        /// </summary>
        internal DeviceCollection DetectedDeviceCollection { get; private set; }

        IList<IDaDevice> IDaNetworkInterface.DetectedDevices
        {
            // A new list is made on every call, so adding or removing entries in it leaves the
            // collection unchanged.
            get { return new List<IDaDevice>(DetectedDeviceCollection.GetDevicesCopy().ToArray()); }
        }

        IList<IDaDevice> IDaNetworkInterface.RegisteredDevices
        {
            get { return new List<IDaDevice>(RegisteredDevices.GetDevicesCopy().ToArray()); }
        }

        /// <summary>
        /// Keeps a device a scan found; false when a device was already at its address.
        /// </summary>
        internal bool AddDiscoveredDeviceInDevicesOrRangeGroup(Device device)
        {
            return !DetectedDeviceCollection.AddOrReplace(device);
        }

        public void ClearDetectedDevicesList()
        {
            DetectedDeviceCollection.Clear();
        }

        public void RegisterDevices(IList<uint> deviceAddresses)
        {
            foreach (uint address in deviceAddresses)
            {
                // Addresses with no detected device are skipped.
                Device device = DetectedDeviceCollection.Find(address);
                if (device != null)
                {
                    RegisteredDevices.AddOrReplace(device);
                    device.DriverDefinition.IsItInUse = true;
                }
            }
        }

        public void UnregisterDevices(IList<uint> deviceAddresses)
        {
            foreach (uint address in deviceAddresses)
            {
                RegisteredDevices.Remove(address);
            }
        }

        public void ClearRegisteredDeviceList()
        {
            RegisteredDevices.Clear();
        }
        #endregion

        #region Scan
        /// <summary>
        /// Looks for devices at the addresses, with every driver of the engine.
        /// </summary>
        public void StartScanForDevices(IList<uint> deviceAddresses)
        {
            _isScanningDevices = true;
            // The driver list is copied, so later changes to the engine's list don't alter the
            // scan request.
            List<Driver> drivers = new List<Driver>(Dam.Drivers.DriversList);
            ForwardDamRequest(new ScanPlanRequest(this, drivers, new List<uint>(deviceAddresses)));
        }

        /// <summary>
        /// Reads, for each device found at the addresses, which resources it has.
        /// </summary>
        public void StartScanForResources(IList<uint> deviceAddresses)
        {
            List<Device> devices = new List<Device>();
            foreach (uint address in deviceAddresses)
            {
                // A detected device is preferred to a registered one at the same address.
                Device device = DetectedDeviceCollection.Find(address) ?? RegisteredDevices.Find(address);
                if (device != null)
                {
                    devices.Add(device);
                }
            }
            // Set before any request goes out. For example, three addresses with two known devices
            // give 2, and the second OnResourceFound ends the scan.
            _resourceScansPending = devices.Count;
            if (devices.Count == 0)
            {
                // With nothing to scan, the terminated event is raised at once, so listeners still
                // get it.
                RaiseEvent(ScanForResourcesTerminated);
                return;
            }
            foreach (Device device in devices)
            {
                ForwardDamRequest(new ClientConfigurationRequest(device));
            }
        }

        public void StopScan()
        {
            // Requests are killed only while a scan of either kind runs; no terminated event is
            // raised for the stopped scan.
            if (_isScanningDevices || _resourceScansPending > 0)
            {
                _isScanningDevices = false;
                _resourceScansPending = 0;
                KillAllRequests();
            }
        }

        internal void OnScanCompleted()
        {
            _isScanningDevices = false;
            RaiseEvent(ScanForDevicesTerminated);
        }

        internal void UpdateDeviceProgresses()
        {
            if (ScanProgressUpdate != null)
            {
                ScanProgressUpdate(this, new EventArgs<IScanProgress>(_scanProgress));
            }
        }

        internal void OnDeviceCoordinatesPolled(Device device, NetworkCoordinates networkCoordinates, bool existingDevice)
        {
            if (DeviceCoordinatesPolled != null)
            {
                DeviceCoordinatesPolled(this, new DeviceEventArgs(device, networkCoordinates.TargetAddress));
            }
            UpdateDeviceProgresses();
        }

        internal void OnResourceFound(Device device)
        {
            if (ResourceFound != null)
            {
                ResourceFound(this, new DeviceEventArgs(device, device.NetworkCoordinates.TargetAddress));
            }
            // The > 0 check comes first, so after StopScan has set the count to 0 a late report
            // neither makes it negative nor raises the event. From 1, the decrement reaches 0 and
            // raises it.
            if (_resourceScansPending > 0 && --_resourceScansPending == 0)
            {
                RaiseEvent(ScanForResourcesTerminated);
            }
        }
        #endregion

        #region Acquisition
        public bool IsAcquiring
        {
            get { return _isAcquiring; }
        }

        /// <summary>
        /// Starts the acquisition loop over the registered devices.
        /// </summary>
        public void StartAutoAcquisition()
        {
            // A second start while running returns at once, so a running chain of planner requests
            // is not doubled.
            if (_isAcquiring)
            {
                return;
            }
            _isAcquiring = true;
            // The first request carries 0 where later ones carry the next counter and the last
            // duration.
            ForwardDamRequest(new AutoAcquisitionPlannerRequest(this, 0, 0));
        }

        public void StopAutoAcquisition()
        {
            // Only the flag is cleared; when the next loop completion is reported, no further loop
            // is planned.
            _isAcquiring = false;
        }

        /// <summary>
        /// Reports a finished loop and plans the next one while the acquisition runs.
        /// </summary>
        internal void OnAcquisitionLoopCompleted(uint loopCounter, uint loopDuration)
        {
            // Stored before the event is raised, so handlers reading MeasuredAutoAcquisitionTime
            // see this loop's duration.
            _measuredLoopTime = loopDuration;
            if (AcquisitionLoopCompleted != null)
            {
                AcquisitionLoopCompleted(this, new EventArgs<int>((int)loopCounter));
            }
            if (_isAcquiring)
            {
                ForwardDamRequest(new AutoAcquisitionPlannerRequest(this, loopCounter + 1, loopDuration));
            }
        }

        public uint MeasuredAutoAcquisitionTime
        {
            get { return _measuredLoopTime; }
        }

        /// <summary>
        /// A loop when every access of every registered device needs all its retries.
        /// </summary>
        public uint WorstCaseAutoacquisitionLoopTime
        {
            get
            {
                uint total = 0;
                foreach (Device device in RegisteredDevices.GetEnabledDevicesCopy())
                {
                    // The devices come from GetEnabledDevicesCopy, and each adds its packed
                    // address count times the bus's worst case for one access. For example,
                    // devices with 4 and 6 addresses and a worst case of 300 give 3000.
                    total += device.PackedAddressCount * _busManager.WorstCaseTimeExtimation(GlobalTimeout, GlobalPollingRate, GlobalRetryCount);
                }
                return total;
            }
        }

        /// <summary>
        /// A loop when every access is answered at once.
        /// </summary>
        public uint BestCaseAutoAcquisitionLoopTime
        {
            get
            {
                uint total = 0;
                foreach (Device device in RegisteredDevices.GetEnabledDevicesCopy())
                {
                    // For example, devices with 4 and 6 packed addresses at a polling rate of 20
                    // give 200.
                    total += device.PackedAddressCount * GlobalPollingRate;
                }
                return total;
            }
        }
        #endregion

        #region Interface key
        public IInterfaceKey InterfaceKey
        {
            get { return _interfaceKey; }
        }

        /// <summary>
        /// The key of the interface; null when it has none.
        /// </summary>
        internal InterfaceKey GetInterfaceKey()
        {
            return _interfaceKey;
        }

        /// <summary>
        /// The key the key discovery fills in, made on first use.
        /// </summary>
        internal InterfaceKey GetDAMInterfaceForRead()
        {
            if (_interfaceKey == null)
            {
                // Made once and kept, so what the key discovery fills in is what InterfaceKey
                // later returns.
                _interfaceKey = new InterfaceKey();
            }
            return _interfaceKey;
        }

        /// <summary>
        /// A key discovery: the bus's worst case for one access and its retries.
        /// </summary>
        public uint InterfaceKeyWorstDetectionTime
        {
            // Zero when there is no bus manager.
            get { return _busManager == null ? 0 : _busManager.WorstCaseTimeExtimation(GlobalTimeout, GlobalPollingRate, GlobalRetryCount); }
        }

        public IKeyPollingOperationHandler GetKeyPollingOperationHandler()
        {
            // A new handler is made on every call.
            return new KeyPollingOperationHandler(this);
        }
        #endregion

        #region Life cycle
        /// <summary>
        /// Tells the listeners how the interface came up.
        /// </summary>
        public void Start()
        {
            if (InitializationComplete != null)
            {
                // Only reports the current NetworkInterfaceStatus; nothing is started here.
                InitializationComplete(this, new EventArgs<NetworkInterfaceStatus>(NetworkInterfaceStatus));
            }
        }

        /// <summary>
        /// Stops the interface and sets it up again with other settings; false when the new bus
        /// can't be set up.
        /// </summary>
        public bool StopAndMutate(string networkDescription, InterfaceSettings interfaceSettings, FieldbusPolicy timingPolicy)
        {
            // Dispose runs first, then the new description, policy and configuration are stored
            // before Connect uses them.
            Dispose();
            Description = networkDescription;
            GlobalTimingPolicy = timingPolicy;
            // True only when every bit of AllowRemoteDevices is set in the configured protocol.
            IsExportable = (interfaceSettings.NetworkProtocol & NetworkProtocol.AllowRemoteDevices) == NetworkProtocol.AllowRemoteDevices;
            // The protocol handed on keeps only the bits within ProtocolFilter.
            NetworkInterfaceConfigurationArguments = new NetworkInterfaceConfigurationArguments(
                interfaceSettings.NetworkProtocol & NetworkProtocol.ProtocolFilter, interfaceSettings.InterfaceType, interfaceSettings.ListOfSerialSettings);
            // IsItOK keeps Connect's result, which is also the return value.
            IsItOK = Connect();
            return IsItOK;
        }
        #endregion

        #region Events
        public event EventHandler<EventArgs<NetworkInterfaceStatus>> InitializationComplete;

        public event EventHandler<EventArgs<IScanProgress>> ScanProgressUpdate;

        public event EventHandler<DeviceEventArgs> DeviceCoordinatesPolled;

        public event EventHandler<DeviceEventArgs> ResourceFound;

        public event EventHandler ScanForDevicesTerminated;

        public event EventHandler ScanForResourcesTerminated;

        public event EventHandler<EventArgs<int>> AcquisitionLoopCompleted;

        private void RaiseEvent(EventHandler handler)
        {
            // The handler arrives as a parameter, so the null check and the call see the same
            // delegate even if a listener unsubscribes in between.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
