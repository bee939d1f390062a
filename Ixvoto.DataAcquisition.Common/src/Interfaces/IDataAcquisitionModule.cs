using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces 
{
    /// <summary>
    /// Interface describing the DataAcquisition Module functions
    /// </summary>
    public interface IDataAcquisitionModule
    {
        /// <summary>
        /// Gets the blackboard.
        /// </summary>
        /// <value>The blackboard.</value>
        IBlackboard Blackboard { get; }

        /// <summary>
        /// Gets or sets the driver folder.
        /// </summary>
        /// <value>The driver folder.</value>
        string DriverFolder { get; set; }

        /// <summary>
        /// Gets the network interfaces.
        /// </summary>
        /// <value>The network interfaces.</value>
        IDictionary<uint, IDaNetworkInterface> NetworkInterfaces { get; }

        /// <summary>
        /// Creates an interface.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="networkDescription">The network description.</param>
        /// <param name="interfaceSettings">The settings for the interface.</param>
        /// <param name="timingPolicy">The timing policy for the interface</param>
        IDaNetworkInterface CreateInterface(uint id, string networkDescription, InterfaceSettings interfaceSettings, FieldbusPolicy timingPolicy);

        /// <summary>
        /// Destroys all interfaces.
        /// </summary>
        void DestroyAllInterfaces();

        /// <summary>
        /// Destroys the interface.
        /// </summary>
        /// <param name="id">The id of the interface to be destroyed</param>
        /// <returns>flag indicating success</returns>
        bool DestroyInterface(uint id);

        /// <summary>
        /// Executes the remote query
        /// </summary>
        /// <param name="request">the xml specifying the request</param>
        /// <returns>The response as xml</returns>
        byte[] ExecuteRemote(byte[] request);

        /// <summary>
        /// Gets the driver file info.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The driver file info</returns>
        IDriverFileInfo GetDriverFileInfo(string path);

        /// <summary>
        /// Gets an empty blackboard (not initialized)
        /// </summary>
        /// <returns>A DAM rootmodule blackboard</returns>
        IBlackboard GetEmptyBlackboard();

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="datas">The datas containing the configuration</param>
        void LoadConfiguration(byte[] datas);

        /// <summary>
        /// Preloads the drivers (on start up).
        /// </summary>
        void PreLoadDrivers();
        
        /// <summary>
        /// Saves the configuration - determines the network interface state.
        /// </summary>
        /// <returns>An byte stream containing the configuration</returns>
        byte[] SaveConfiguration();

        /// <summary>
        /// Sets the remote helper for the DAM,
        /// that allows remote config.
        /// </summary>
        void SetRemoteHelper();

        /// <summary>
        /// Occurs when configuration is loaded. It passes a dictionary
        /// that maps the network interface id to their resulting states.
        /// </summary>
        event EventHandler<EventArgs<Dictionary<uint, NetworkInterfaceStatus>>> ConfigurationLoaded;
    }
}
