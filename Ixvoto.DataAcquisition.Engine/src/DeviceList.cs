using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Devices of a network interface.
    /// </summary>
    public class DeviceList : List<Device>
    {
    }
}
