/*
 * Keeps the enabled, visible resources of one device and evaluates them against a memory map for
 * each snapshot. The constructor filters the given collection, then gathers memory addresses from
 * the filtered set only. ExtractResourceValues points the device workspace at the supplied map and
 * asks each resource's specification for its value. It collects the successful values by
 * specification id and then tells the device whether any extraction failed.
 */
using System.Collections.Generic;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    public class ResourcesHandler
    {
        private readonly Device _parentDevice;
        private DataModelCollection _resources;

        public ResourcesHandler(Device parentDevice, DataModelCollection resources)
        {
            _parentDevice = parentDevice;

            // The order matters: GenerateMemoryAddresses reads _resources, which FilterResources
            // assigns.
            FilterResources(resources);
            GenerateMemoryAddresses(_resources);
        }

        private static bool IsResourceVisible(ResourceDataModel resource)
        {
            // A flag test: UserVisibility must include Visible, whatever other flags are set.
            // Null, disabled, or non-resource entries fail.
            return (resource != null && resource.IsEnabled && (resource.UserVisibility & UserVisibility.Visible) == UserVisibility.Visible);
        }

        internal MemoryAddressCollection MemoryAddresses
        {
            get { return _resources_Addresses; }
        }

        internal ResourceDataValueList ExtractResourceValues(MemoryMap memoryMap)
        {
            Dictionary<uint, ResourceDataValue> resources = new Dictionary<uint, ResourceDataValue>();

            bool isResourceCacheInvalid = false;
            EWorkspace ws = _parentDevice.Workspace;
            // The device's workspace is changed in place, so this memory map stays assigned to it
            // after the call returns.
            ws.MemoryMap = memoryMap;
            foreach (KeyValuePair<uint, IdCoreModel> item in _resources)
            {
                // The flag becomes true on the first failed extraction and stays true. A resource
                // with no specification counts as a success.
                isResourceCacheInvalid |= ExtractResourceValue(resources, ws, item.Value as ResourceDataModel) == false;
            }

            ResourceDataValueList ret = new ResourceDataValueList();
            foreach (KeyValuePair<uint, ResourceDataValue> item in resources)
            {
                ret.Add(item.Value);
            }

            _parentDevice.UpdateNoLinkValue(ret, isResourceCacheInvalid);

            return ret;
        }

        private bool ExtractResourceValue(Dictionary<uint, ResourceDataValue> resources, EWorkspace ws, ResourceDataModel resource)
        {
            ResourceSpecification spec = resource.ResourceSpecification;
            // With no specification, nothing is added and the call still reports success.
            if (spec == null) return true;
                
            DataValue val = spec.ExtractValue(ws, resource);
            if (val != null)
            {
                ResourceDataValue rdv = new ResourceDataValue(resource) { DataValue = val };
                // Keyed by specification id; Dictionary.Add throws if two resources share the same
                // id.
                resources.Add(spec.Id, rdv);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Filters the device resources.
        /// </summary>
        /// <param name="resources">Resources of the current device.</param>
        private void FilterResources(DataModelCollection resources)
        {
            // filter the available resources.
            var cleanedUpResources = new DataModelCollection(resources.Count * 2);
            foreach (var kv in resources)
            {
                var res = kv.Value as ResourceDataModel;
                if (IsResourceVisible(res))
                {
                    // The original keys are kept, so entries keep the same ids they had in the
                    // device's collection.
                    cleanedUpResources.Add(kv.Key, res);
                }
            }

            _resources = cleanedUpResources;
        }

        /// <summary>
        /// Prepare the internal resource addresses cache that will be used while loading a snapshot.
        /// </summary>
        private void GenerateMemoryAddresses(DataModelCollection resources)
        {
            var ret = new MemoryAddressCollection();

            if (resources != null)
            {
                foreach (var kv in resources)
                {
                    ResourceDataModel resource = kv.Value as ResourceDataModel;
                    ResourceSpecification mis = resource.ResourceSpecification;

                    if (mis == null)
                    {
                        // Resources without a specification contribute no addresses.
                        continue;
                    }

                    mis.AddResourceAddresses(ret);
                }
            }
            // The cached addresses are exposed through MemoryAddresses.
            _resources_Addresses = ret;
        }

        /// <summary>A collection of MemoryAddress mapping all the resources needed.</summary>
        private MemoryAddressCollection _resources_Addresses;
    }
}
