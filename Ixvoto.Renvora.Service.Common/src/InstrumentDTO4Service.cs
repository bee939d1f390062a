using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// An instrument of the network structure, as the command pages select it.
    /// </summary>
    [Serializable]
    public class InstrumentDTO4Service
    {
        public string InterfacePort_serialCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DescriptionComplete { get; set; }
        public string NetworkAddress { get; set; }
        public int NetworkAddressNumber { get; set; }
        public short MicroFamily { get; set; }
        public short ModelCode { get; set; }
        public short FwRelease { get; set; }
        public string CommandResult { get; set; }
    }
}
