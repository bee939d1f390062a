using System;
using System.Collections.ObjectModel;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// The networks of the plant with their instruments.
    /// </summary>
    [Serializable]
    public class NetworkStructureDTO4Service
    {
        private Collection<NetworkDTO4Service> _networks = new Collection<NetworkDTO4Service>();

        public Collection<NetworkDTO4Service> Networks { get { return _networks; } set { _networks = value; } }
    }
}
