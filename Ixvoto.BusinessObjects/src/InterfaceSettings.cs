using System;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The settings a network interface is created with: its protocols, its hardware and the serial settings of each protocol.
    /// </summary>
    [Serializable]
    public class InterfaceSettings
    {
        public NetworkProtocol NetworkProtocol { get; set; }

        public InterfaceType InterfaceType { get; set; }

        public ListOfPortSettings ListOfSerialSettings { get; set; }
    }
}
