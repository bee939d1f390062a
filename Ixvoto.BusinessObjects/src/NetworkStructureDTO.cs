using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The plant's networks with their devices, as the command pages show them.
    /// </summary>
    public class NetworkStructureDTO : IEnumerable<NetworkDTO>
    {
        private readonly Collection<NetworkDTO> _networks = new Collection<NetworkDTO>();

        public Collection<NetworkDTO> Networks { get { return _networks; } }

        /// <summary>
        /// The network of the given interface key; null when there is none.
        /// </summary>
        public NetworkDTO GetSingleNetworkByInterfPort(string interfacePort)
        {
            return _networks.FirstOrDefault(n => n.InterfacePort == interfacePort);
        }

        public IEnumerator<NetworkDTO> GetEnumerator()
        {
            return _networks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
