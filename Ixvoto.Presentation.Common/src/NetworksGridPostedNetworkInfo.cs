/*
 * One network's posted row; NetworksGridPostedSiteInfo finds it by Id and flattens its
 * PostedDevices to look up devices, resources and the single selected device.
 */
using System;
using System.Collections.Generic;

using Ixvoto.BusinessObjects;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A network as posted from the grid, with the scan range typed in.
    /// </summary>
    public class NetworksGridPostedNetworkInfo
    {
        /// <summary>
        /// Created with the object and never replaced, so the list is never null; callers fill it.
        /// </summary>
        private readonly IList<NetworksGridPostedDeviceInfo> _postedDevices = new List<NetworksGridPostedDeviceInfo>();

        /// <summary>
        /// GetPostedNetworkInfo compares this with ==, so matching is ordinal and case-sensitive.
        /// </summary>
        public string Id { get; set; }

        public bool Selected { get; set; }

        public FieldBusCommunicationSettings FieldBus { get; set; }

        public Int16 StartFamily { get; set; }

        public Int16 StartAddress { get; set; }

        public Int16 EndFamily { get; set; }

        public Int16 EndAddress { get; set; }

        public IList<NetworksGridPostedDeviceInfo> PostedDevices { get { return _postedDevices; } }
    }
}
