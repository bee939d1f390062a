/*
 * Holds the module's core state: the registry of network interfaces keyed by id, a shared
 * blackboard, the driver keeper and the driver folder. The constructor starts with an empty
 * registry. The interface members expose a copied view of the registry, the shared blackboard, and
 * a new empty blackboard on each call. The attribute ties an archive type id to the dictionary
 * type that the configuration code serializes.
 */
namespace Ixvoto.DataAcquisition.Engine
{
    using System.Collections.Generic;
    using Ixvoto.Common;
    using Ixvoto.BusinessObjects.Settings;
    using Ixvoto.Constants;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Common.Interfaces;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Engine.Binarization;
	using Ixvoto.BusinessObjects;

	[ArchiveType(32100u, typeof(Dictionary<uint, NetworkInterface>))]
    public partial class DataAcquisitionModule : IDataAcquisitionModule
    {
        public DataAcquisitionModule()
        {
            this._networkInterfaces = new Dictionary<uint, NetworkInterface>();
        }

		/// <summary>
		/// The default driver folder is the application folder followed by a drivers subfolder,
		/// used by DriverFolder when no folder has been set.
		/// </summary>
		static string defaultDriverFolder = Ixvoto.Common.FileSystemHelper.ApplicationFolder + @"drivers\";


        #region IDataAcquisitionModule Members

        IDictionary<uint, IDaNetworkInterface> IDataAcquisitionModule.NetworkInterfaces
        {
            get
            {
                // Returns a new dictionary on each read, so callers that change it leave the
                // registry untouched; the interface objects themselves are shared.
                Dictionary<uint, IDaNetworkInterface> interfaces = new Dictionary<uint, IDaNetworkInterface>();
                foreach (KeyValuePair<uint, NetworkInterface> kvp in _networkInterfaces)
                {
                    interfaces.Add(kvp.Key, kvp.Value);
                }
                return interfaces;
            }
        }

        IBlackboard IDataAcquisitionModule.Blackboard
        {
            get
            {
                return SharedBlackboard;
            }
        }

        /// <summary>
        /// Each call creates a separate Blackboard, unlike the Blackboard property, which always
        /// returns the single shared instance.
        /// </summary>
        IBlackboard IDataAcquisitionModule.GetEmptyBlackboard() { return new Blackboard(); }

        #endregion

        Dictionary<uint, NetworkInterface> _networkInterfaces;

        internal Blackboard SharedBlackboard { get { return this._blackboard; } }
        Blackboard _blackboard = new Blackboard();

        Ixvoto.DataAcquisition.Engine.Drivers.DriverKeeper _driverKeeper;
        string _driverFolder;
    }
}
