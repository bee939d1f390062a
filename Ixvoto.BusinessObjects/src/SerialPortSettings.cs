using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Settings of a serial port.
    /// </summary>
    [Serializable]
    public abstract class SerialPortSettings
    {
    }
}
