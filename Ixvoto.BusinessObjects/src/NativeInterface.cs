using System;
using System.Net;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A serial port of this machine.
    /// </summary>
    [Serializable]
    public class NativeInterface : InterfaceType
    {

        public override NetworkInterfaceHardwareType HardwareType
        {
            get { return NetworkInterfaceHardwareType.Native; }
        }
    }
}
