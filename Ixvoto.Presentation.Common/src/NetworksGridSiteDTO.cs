using System.Collections.Generic;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The site shown by the networks grid: its networks, each with its devices and resources.
    /// </summary>
    public class NetworksGridSiteDTO
    {
        private readonly IList<NetworksGridNetworkDTO> _networks = new List<NetworksGridNetworkDTO>();

        public IList<NetworksGridNetworkDTO> Networks { get { return _networks; } }
    }
}
