using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Allows for overriding of the write key/filled-in list used when a RENVORA driver needs to execute a write operation to the clock and calendar on the target device.
    /// </summary>
    /// <returns>The new write list relevant to target device, protocol and tool type.</returns>
    public delegate List<string> RTCWriteListOverrider();
}
