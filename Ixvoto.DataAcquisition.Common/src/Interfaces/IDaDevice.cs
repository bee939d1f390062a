using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Encapsulates the functionalities of DataAcquisitionDevice to be used in RENVORA
    /// </summary>
    public interface IDaDevice
    {
        /// <summary>
        /// Gets a value indicating the type of network used by this device when communicating on the network (Mipe or Modbus)
        /// </summary>
        /// <value>The basic type of network used</value>
        NetworkProtocol BasicNetworkProtocol { get; }

        /// <summary>
        /// Gets the detection info for <c>this</c>
        /// </summary>
        /// <value>The detection info for this</value>
        DetectionInfo DetectionInfo { get; }

        /// <summary>
        /// Gets the driver info (indicates the driver used for communication with <see cref="this"/>
        /// </summary>
        /// <value>The driver info.</value>
        DriverInfo DriverInfo { get; }

        /// <summary>
        /// Indicates whether <see cref="this"/> has an entry in Device Resource Group (and therefore supports RVDs)
        /// </summary>
        bool HasRVD { get; }

        /// <summary>
        /// Gets the id of the <seealso cref="IDaDevice"/>
        /// </summary>
        /// <value>The id.</value>
        DeviceId Id { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IDaDevice"/> is enabled.
        /// When it is disabled, it won't get any parameter acquisition or sending
        /// </summary>
        /// <value><c>true</c> if [is enabled]; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets the mask number.
        /// </summary>
        /// <value>The mask number.</value>
        uint? MaskNumber { get; }

        /// <summary>
        /// Gets the device Model number.
        /// </summary>
        /// <value>The model number.</value>
        uint? ModelNumber { get; }

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        /// <value>The Device name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the network commands which are supported by this device.
        /// </summary>
        /// <value>The network commands.</value>
        IList<IDaNetworkCommand> NetworkCommands { get; }

        /// <summary>
        /// Gets the maximum number of successive NO_LINKs received before the (device) instance should report a Critical Error (missing communication)
        /// </summary>
        /// <value>The no link limit.</value>
        uint? NoLinkLimit { get; }

        /// <summary>
        /// Gets the parameter manager name.
        /// </summary>
        /// <value>The parameter manager name.</value>
        string ParamManagerName { get; }

        /// <summary>
        /// Gets the parent network interface.
        /// </summary>
        /// <value>The parent network interface.</value>
        IDaNetworkInterface ParentNetworkInterface { get; }

        /// <summary>
        /// Gets the polycarbonate number.
        /// </summary>
        /// <value>The polycarbonate number.</value>
        uint? PolycarbonateNumber { get; }

        /// <summary>
        /// Gets the resources available on the <see cref="ParentNetworkInterface"/>.
        /// </summary>
        /// <value>The Resources.</value>
        IList<IDaResource> Resources { get; }

        /// <summary>
        /// Gets the maximum number of times a message should be retried in the case of derived fieldbus errors
        /// </summary>
        /// <value>The retry count.</value>
        uint? RetryCount { get; }

        /// <summary>
        /// Gets the revision number of the device
        /// </summary>
        /// <value>The revision number.</value>
        uint? RevisionNumber { get; }

        /// <summary>
        /// Gets the timeout value for the send commands.
        /// </summary>
        /// <value>The timeout.</value>
        uint? Timeout { get; }

        /// <summary>
        /// Gets the handler for an asynchronous operation aiming at reading and writing a device's parameters.
        /// </summary>
        /// <param name="parametersReadingLevel">The number of parameters which shall be read by the returned handler.</param>
        /// <param name="parametersWritingLevel">The number of parameters which shall be written by the returned handler.</param>
        /// <param name="opId">The op id.</param>
        /// <returns>IParameterOperationRequestHandler to read/write device parameter based on the parameters reading and writing level.</returns>
        IParameterOperationHandler GetParameterOperationHandler(int parametersReadingLevel, int parametersWritingLevel, int opId);

        /// <summary>
        /// Gets the RVD handler for the specific device
        /// </summary>
        /// <returns>RVD Handler for this device that can me asked to retrieve the layout and the graphic items status.</returns>
        IRVDHandler GetRVDOperationHandler();

        /// <summary>
        /// Gets the handler for an asynchronous operation aiming at reading resources in the blackboard.
        /// </summary>
        /// <param name="opId">The op id.</param>
        /// <returns>IDeviceReadResourcesOperationRequestHandler for this device that can be polled to schedule a read call.</returns>
        IDeviceReadResourcesOperationHandler GetReadResourcesOperationHandler(int opId);

        /// <summary>
        /// Determines how many parameters of the device are available for reading/writing in the specified client level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>The number of parameter a client of the specified level can see</returns>
        int HowManyParameters(int level);

        /// <summary>
        /// Occurs when the device cyclically updates the Resource's values.
        /// </summary>
        event EventHandler ResourceValuesUpdated;
    }
}
