using System.Collections.Generic;
using System.Linq;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// What the user posted from the networks grid: per network, device and resource, whether it
    /// is selected and the values typed in.
    /// </summary>
    public class NetworksGridPostedSiteInfo
    {
        private readonly IList<NetworksGridPostedNetworkInfo> _postedNetworks = new List<NetworksGridPostedNetworkInfo>();

        public IList<NetworksGridPostedNetworkInfo> PostedNetworks { get { return _postedNetworks; } }

        /// <summary>
        /// Null when the network was not posted.
        /// </summary>
        public NetworksGridPostedNetworkInfo GetPostedNetworkInfo(string id)
        {
            return _postedNetworks.FirstOrDefault(n => n.Id == id);
        }

        public NetworksGridPostedDeviceInfo GetPostedDeviceInfo(string id)
        {
            return PostedDevices.FirstOrDefault(d => d.Id == id);
        }

        public NetworksGridPostedResourceInfo GetPostedResourceInfo(string id)
        {
            return PostedDevices.SelectMany(d => d.PostedResources).FirstOrDefault(r => r.Id == id);
        }

        /// <summary>
        /// The selected device when exactly one is selected; otherwise null.
        /// </summary>
        public NetworksGridPostedDeviceInfo GetSingleDeviceSelected()
        {
            List<NetworksGridPostedDeviceInfo> selected = PostedDevices.Where(d => d.Selected).ToList();
            return selected.Count == 1 ? selected[0] : null;
        }

        /// <summary>
        /// True when every posted resource delay lies between 0 and the given maximum.
        /// </summary>
        public bool AlarmDelayIsValid(int maximumDelay)
        {
            return PostedDevices.SelectMany(d => d.PostedResources).All(r => r.Delay >= 0 && r.Delay <= maximumDelay);
        }

        private IEnumerable<NetworksGridPostedDeviceInfo> PostedDevices
        {
            get { return _postedNetworks.SelectMany(n => n.PostedDevices); }
        }
    }
}
