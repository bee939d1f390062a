namespace Ixvoto.DataAcquisition.Engine.Requests
{
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using System;
    using System.Collections.Generic;
    using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
    using Ixvoto.DataAcquisition.Engine.Requests;
    using Ixvoto.DataAcquisition.Engine.Requests.Replies;
    using BinaryConversion;

    /// <summary>
    /// This class, extends the general purpose device detection process, to be use in a discovery,
    /// and to throw an event when it ends.
    /// </summary>
    public class DeviceDiscoveryRequest : Requests.DeviceDetectionRequest
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Create a new Discovery Request object.
        /// </summary>
		///<param name="parentNetworkInterface">a <see cref="NetworkInterface"/> object</param>
		/// <param name="driversList">a list of <see cref="Driver"/> to be used in the detection process</param> 
        /// <param name="networkCoordinates"> the coordinates of the device to be looked for.</param>
        /// <param name="overruledTimeout">if not null, this value overrules the timeout contained in the drivers</param>
        /// <exception cref="MissingDiscoveryCapableDriverException"/>
        public DeviceDiscoveryRequest(NetworkInterface parentNetworkInterface,
                                      List<Driver> driversList,
                                      NetworkCoordinates networkCoordinates,
                                      uint? overruledTimeout)
                : base(parentNetworkInterface, driversList, networkCoordinates, overruledTimeout)
        {
        }

        #endregion

        /// <summary>
        /// Handle the Reply when the worker object sends self complete notification.
        /// Check consistency of selected Device (looking for a pre-existing ones)
        /// and set it up for the using.
        /// At the same time, it remove the DeviceDiscoveryRequest from the Request queue
        /// and thrown a Discovery complete.
        /// </summary>
        /// <returns>A <see cref="DamReply"/> object</returns>
        /// <exception cref="Exception"/>
        /// <exception cref="InterfaceException"/>
        protected override DamReply SpecializedFinalize(Device newDetectedDevice)
        {
            // Stays true when no device was detected, so a null device is reported as existing
            // rather than new.
            Boolean existingDevice = true;
            if (newDetectedDevice != null)
            {
                // Only a detected device is added; the interface's return value decides whether
                // the reply marks it as already known.
                existingDevice = ParentNetworkInterface.AddDiscoveredDeviceInDevicesOrRangeGroup(newDetectedDevice);
            }
            // The reply is built even for a null device, so listeners always hear that the
            // discovery ended for these coordinates.
            return new DeviceDiscoveredReply(ParentNetworkInterface, newDetectedDevice, NetworkCoordinates, existingDevice);
        }
    }
}
