using System;
using System.Collections.ObjectModel;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A network of the network structure: its interface (serial code as text), name and instruments.
    /// </summary>
    [Serializable]
    public class NetworkDTO4Service
    {
        private Collection<InstrumentDTO4Service> _instruments = new Collection<InstrumentDTO4Service>();

        public string InterfacePort { get; set; }
        public string Name { get; set; }
        public Collection<InstrumentDTO4Service> Instruments { get { return _instruments; } set { _instruments = value; } }

        /// <summary>
        /// Records the result of a command on the instrument at the given bus address.
        /// </summary>
        public void SetCommandResult(string instrumentAddress, int result)
        {
            foreach (InstrumentDTO4Service instrument in _instruments)
            {
                if (instrument.NetworkAddressNumber.ToString() == instrumentAddress)
                {
                    instrument.CommandResult = result.ToString();
                }
            }
        }
    }
}
