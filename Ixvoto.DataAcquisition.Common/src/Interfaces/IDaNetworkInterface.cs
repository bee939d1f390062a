using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class encapsulating the Network interface.
    /// </summary>
    public interface IDaNetworkInterface
    {
        #region Public attributes

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        uint Id { get; }

        /// <summary>
        /// Gets or sets the description of the <see cref="IDaNetworkInterface"/>.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }
        
        /// <summary>
        /// Gets or sets fieldbus timing policy of the <see cref="IDaNetworkInterface"/>.
        /// </summary>
        /// <value>The global timing policy.</value>
        FieldbusPolicy GlobalTimingPolicy { get; set; }

        /// <summary>
        /// Gets the interface key info i.e. Licence, firmware release...
        /// </summary>
        /// <value>The key.</value>
        IInterfaceKey InterfaceKey { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is acquiring.
        /// </summary>
        /// <value><c>true</c> if this instance is acquiring; otherwise, <c>false</c>.</value>
        bool IsAcquiring { get; }

        /// <summary>
        /// Gets the list of detected data acquisition devices.
        /// Cleared on reset.
        /// </summary>
        /// <value>The detected devices.</value>
        IList<IDaDevice> DetectedDevices { get; }

        /// <summary>
        /// Gets the list of detected and registered data acquisition devices.
        /// Persists on reset.
        /// </summary>
        /// <value>The data acquisition drivers registered.</value>
        IList<IDaDevice> RegisteredDevices { get; }

        /// <summary>
        /// Gets the worst case auto acquisition loop time.
        /// </summary>
        /// <value>The worst case auto acquisition loop time.</value>
        uint WorstCaseAutoacquisitionLoopTime { get; }

        /// <summary>
        /// Gets the best case auto acquisition loop time.
        /// </summary>
        /// <value>The best case auto acquisition loop time.</value>
        uint BestCaseAutoAcquisitionLoopTime { get; }

        /// <summary>
        /// Gets the measured AutoAcquisition time (between to full autoacqisition loops).
        /// </summary>
        /// <value>The measured auto acquisition time.</value>
        uint MeasuredAutoAcquisitionTime { get; }

        /// <summary>
        /// Gets the interface key worst detection time.
        /// </summary>
        /// <value>The interface key worst detection time.</value>
        uint InterfaceKeyWorstDetectionTime { get; }


        /// <summary>
        /// Gets the network interface status.
        /// </summary>
        /// <value>The network interface status.</value>
        NetworkInterfaceStatus NetworkInterfaceStatus { get; }

        /// <summary>
        /// Gets the setting encapsulated by the network interface
        /// </summary>
        /// <value>The network interface settings</value>
        InterfaceSettings InterfaceSettings { get;}

        #endregion Public attributes

        #region Public functions

        /// <summary>
        /// Starts this instance - ie. starts the network.
        /// </summary>
        void Start();

        /// <summary>
        /// Only valid when the interface is stopped.
        /// Mutates this instance and reset device settings for description.
        /// All other devices can be lost if the type has been changed for this interface
        /// important : does not reset pending or sent command.
        /// call StopScan first ...
        /// </summary>
        /// <param name="networkDescription">The network description.</param>
        /// <param name="interfaceSettings">The settings of the interface.</param>
        /// <param name="timingPolicy">The timing policy of the interface</param>
        /// <returns>flag indicating success</returns>
        bool StopAndMutate(string networkDescription, InterfaceSettings interfaceSettings, FieldbusPolicy timingPolicy);

        /// <summary>
        /// Starts the scan for data acquisition devices.
        /// </summary>
        /// <param name="deviceAddresses">The device addresses.</param>
        void StartScanForDevices(IList<uint> deviceAddresses);

        /// <summary>
        /// Starts the scan for resources.
        /// </summary>
        /// <param name="deviceAddresses">The device addresses.</param>
        void StartScanForResources(IList<uint> deviceAddresses);

        /// <summary>
        /// Clears the detected devices list.
        /// </summary>
        void ClearDetectedDevicesList();

        /// <summary>
        /// Registers devices.
        /// </summary>
        /// <param name="deviceAddresses">The device addresses.</param>
        void RegisterDevices(IList<uint> deviceAddresses);

        /// <summary>
        /// Unregisters devices.
        /// </summary>
        /// <param name="deviceAddresses">The device addresses.</param>
        void UnregisterDevices(IList<uint> deviceAddresses);

        /// <summary>
        /// Clears the registered Device.
        /// </summary>
        void ClearRegisteredDeviceList();

        /// <summary>
        /// Stops the scan.
        /// </summary>
        void StopScan();

        /// <summary>
        /// Starts the auto acquisition.
        /// </summary>
        void StartAutoAcquisition();

        /// <summary>
        /// Stops the auto acquisition.
        /// </summary>
        void StopAutoAcquisition();

        /// <summary>
        /// Gets the key polling operation request handler.
        /// </summary>
        /// <returns>Returns the Key Polling async Operation Request Handler</returns>
        IKeyPollingOperationHandler GetKeyPollingOperationHandler();
        #endregion Public functions

        #region Events

        /// <summary>
        /// Occurs when interface is initialized.
        /// </summary>
        event EventHandler<EventArgs<NetworkInterfaceStatus>> InitializationComplete;

        /// <summary>
        /// Occurs when scan progress is updated.
        /// </summary>
        event EventHandler<EventArgs<IScanProgress>> ScanProgressUpdate;

        /// <summary>
        /// Occurs when device coordinates are polled.
        /// </summary>
        event EventHandler<DeviceEventArgs> DeviceCoordinatesPolled;

        /// <summary>
        /// Occurs when Resource is found.
        /// </summary>
        event EventHandler<DeviceEventArgs> ResourceFound;

        /// <summary>
        /// Occurs when scan for devices is terminated.
        /// </summary>
        event EventHandler ScanForDevicesTerminated;

        /// <summary>
        /// Occurs when scan for resources is terminated.
        /// </summary>
        event EventHandler ScanForResourcesTerminated;

        /// <summary>
        /// Occurs when acquisition loop is completed.
        /// </summary>
        event EventHandler<EventArgs<int>> AcquisitionLoopCompleted;
        #endregion Events
    }
}
