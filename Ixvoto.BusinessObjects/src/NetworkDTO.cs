using System.Collections.ObjectModel;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A network as the command pages select it, with its devices.
    /// </summary>
    public class NetworkDTO
    {
        private readonly Collection<InstrumentDTO> _instruments = new Collection<InstrumentDTO>();

        /// <summary>
        /// The serial number of the interface key, as text.
        /// </summary>
        public string InterfacePort { get; set; }

        public string Name { get; set; }

        public Collection<InstrumentDTO> Instruments { get { return _instruments; } }
    }
}
