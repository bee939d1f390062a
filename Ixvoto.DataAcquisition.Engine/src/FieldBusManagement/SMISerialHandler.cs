using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// Frames of a smart module interface: stuffed with 0x82 like the PCI's, whole when the
    /// unstuffed frame's Micronet CRC checks.
    /// </summary>
    public class SMISerialHandler : GenericSerialHandler
    {
        private const byte PADDING_BYTE = 0x82;

        private static SMISerialHandler _theInstance;

        public override bool StreamValidator(byte[] inputStream, ref int length)
        {
            byte[] packedStream = MicronetHelper.PurgeXX(inputStream, length, PADDING_BYTE);
            return packedStream != null && MicronetHelper.CheckCRC(packedStream, packedStream.Length);
        }

        public static SMISerialHandler Instance
        {
            get
            {
                if (_theInstance == null)
                {
                    _theInstance = new SMISerialHandler();
                }
                return _theInstance;
            }
        }
    }
}
