namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A device (instrument) as the command pages select it.
    /// </summary>
    public class InstrumentDTO
    {
        /// <summary>
        /// The serial number of the interface key of the device's network.
        /// </summary>
        public string InterfacePort_serialCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string DescriptionComplete { get; set; }

        /// <summary>
        /// "FF:AA": the family and the address within it.
        /// </summary>
        public string NetworkAddress { get; set; }

        /// <summary>
        /// The bus address: family * 16 + address.
        /// </summary>
        public int NetworkAddressNumber
        {
            get
            {
                string[] parts = NetworkAddress.Split(':');
                return int.Parse(parts[0]) * 16 + int.Parse(parts[1]);
            }
        }

        public short MicroFamily { get; set; }

        public short ModelCode { get; set; }

        public short FwRelease { get; set; }

        /// <summary>
        /// The outcome of the last command sent to the device; empty when there is none.
        /// </summary>
        public string CommandResult { get; set; } = string.Empty;
    }
}
