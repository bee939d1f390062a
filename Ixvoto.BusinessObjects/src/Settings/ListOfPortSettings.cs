using System;
using System.Collections.Generic;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects.Settings
{
    /// <summary>
    /// The serial port settings used for each network protocol.
    /// </summary>
    [Serializable]
    public class ListOfPortSettings : Dictionary<NetworkProtocol, SerialPortSettings>
    {
    }
}
