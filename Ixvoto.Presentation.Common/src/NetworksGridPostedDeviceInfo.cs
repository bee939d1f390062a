using System.Collections.Generic;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A device as posted from the grid, with the names typed in.
    /// </summary>
    public class NetworksGridPostedDeviceInfo
    {
        private readonly IList<NetworksGridPostedResourceInfo> _postedResources = new List<NetworksGridPostedResourceInfo>();

        public string Id { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// The adapter profile chosen for the device (a FieldBusCommunicationSettings value).
        /// </summary>
        public int FieldBus { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public IList<NetworksGridPostedResourceInfo> PostedResources { get { return _postedResources; } }
    }
}
