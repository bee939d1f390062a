using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// Handler of a protocol whose frames end with a CRC; the frame is whole when its CRC checks.
    /// </summary>
    public abstract class GenericSerialHandler : SerialHandler
    {
        protected GenericSerialHandler()
        {
        }

        public override byte[] ReceivePreload
        {
            get { return null; }
        }
    }
}
