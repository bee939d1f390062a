using System;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects.Settings
{
    /// <summary>
    /// The hardware a network interface runs on.
    /// </summary>
    [Serializable]
    public abstract class InterfaceType
    {
        public abstract NetworkInterfaceHardwareType HardwareType { get; }
    }
}
