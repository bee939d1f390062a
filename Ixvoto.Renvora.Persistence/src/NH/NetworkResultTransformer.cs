/*
 * Cleans up the rows of an eager PhysicalNetwork query. TransformTuple reduces each row to its
 * root entity. TransformList then removes repeats level by level: networks, devices, physical
 * resources and logical-device resources. It replaces the collections on the loaded entities in
 * place.
 */
using System;
using System.Collections.Generic;
using NHibernate.Transform;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Persistence.NH
{
    public class NetworkResultTransformer : IResultTransformer
    {
        #region IResultTransformer Members

        /// <summary>
        /// Gets the complete result for current network list. This transformation is neccesary in order to get the filter physical network with resources and logical resources ordered.
        /// Note that is not realy solved! Only the physical Network is correct!! everything under network is wrong..
        /// 
        /// </summary>
        /// <param name="tuple"></param>
        /// <param name="aliases"></param>
        /// <returns></returns>
        public object TransformTuple(object[] tuple, string[] aliases)
        {
            // In a criteria result the root entity is the last element of each tuple.
            return tuple[tuple.Length-1];
        }


        public System.Collections.IList TransformList(System.Collections.IList list)
        {
            IList<PhysicalNetwork> distinctList = new List<PhysicalNetwork>();
            // Contains compares with Equals; for example, [N1, N1, N2] becomes [N1, N2], keeping
            // the first occurrence of each network.
            for (int i = 0; i < list.Count; i++)
            {
                PhysicalNetwork item = (PhysicalNetwork)list[i];
                if (!distinctList.Contains(item))
                {
                    distinctList.Add(item);
                }
            }


            foreach (PhysicalNetwork network in distinctList)
            {
                IList<PhysicalDevice> filteredNetworkDevices = new List<PhysicalDevice>();
                for (int i = 0; i < network.Devices.Count; i++)
                {
                    PhysicalDevice item = network.Devices[i];
                    // Besides removing repeats, a device is kept only when its own network's
                    // InterfacePort matches the port of the network being processed.
                    if (!filteredNetworkDevices.Contains(item) && item.Network.InterfacePort==network.InterfacePort)
                    {
                        filteredNetworkDevices.Add(item);
                    }
                }
                network.Devices = filteredNetworkDevices;

                foreach (PhysicalDevice device in network.Devices)
                {
                    IList<PhysicalResource> distinctResList = new List<PhysicalResource>();
                    for (int i = 0; i < device.Resources.Count; i++)
                    {
                        PhysicalResource item = device.Resources[i];
                        if (!distinctResList.Contains(item))
                        {
                            // A resource with logical resources has that collection replaced by a
                            // one-item list holding its LogicalResource.
                            if (item.LogicalResources != null && item.LogicalResources.Count > 0)
                            {
                                IList<LogicalResource> logicalResources = new List<LogicalResource>();
                                logicalResources.Add(item.LogicalResource);
                                item.LogicalResources = logicalResources;
                            }
                            distinctResList.Add(item);
                        }
                    }
                    device.Resources = distinctResList;

                    // Each device is expected to have a logical device, whose resource list is
                    // then stripped of repeats.
                    LogicalDevice device2 = device.LogicalDevice;
                    IList<LogicalResource> distinctLogicalList = new List<LogicalResource>();
                    for (int i = 0; i < device2.Resources.Count; i++)
                    {
                        LogicalResource item = device2.Resources[i];
                        if (!distinctLogicalList.Contains(item))
                        {
                            distinctLogicalList.Add(item);
                        }
                    }
                    device2.Resources = distinctLogicalList;

                }

            }
            
            

            // The cast succeeds because List<T> implements the non-generic IList.
            return (System.Collections.IList)distinctList;

        }
        #endregion
    }
}
