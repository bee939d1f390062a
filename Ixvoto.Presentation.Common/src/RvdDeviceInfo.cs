using System;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The device chosen for remote visual display (RVD), kept in the web session while its
    /// display is shown.
    /// </summary>
    [Serializable]
    public class RvdDeviceInfo
    {
        public string SelectedDeviceId { get; set; }

        public int NetworkId { get; set; }

        /// <summary>
        /// The data-acquisition manager's handle of the device's network.
        /// </summary>
        public int NetworkHandle { get; set; }

        /// <summary>
        /// "FF:AA": the family and the address within it.
        /// </summary>
        public string NetworkAddress { get; set; }

        public int NetworkAddressNumber { get; set; }

        public string Description { get; set; }

        public string DescriptionComplete { get; set; }

        public int MicroFamily { get; set; }

        public int PoliCode { get; set; }

        /// <summary>
        /// The folder of the device's RVD masks.
        /// </summary>
        public string FwMaskFolder { get; set; }

        /// <summary>
        /// The RVD mask file of the device's model.
        /// </summary>
        public string ModelFileName { get; set; }

        public string FactoryCode { get; set; }
    }
}
