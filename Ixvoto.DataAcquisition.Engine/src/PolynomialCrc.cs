using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// The CRC that closes the engine's saved configuration: the last two bytes of the data hold
    /// the CRC of the bytes before them.
    /// </summary>
    public class PolynomialCrc
    {
        /// <summary>
        /// Writes into the last two of the <paramref name="length"/> bytes the CRC of the others.
        /// </summary>
        public bool ComputeAndAdd(byte[] data, int length, CrcMode mode)
        {
            return length >= 2 && ModbusHelper.AddCRC(data, length - 2);
        }

        /// <summary>
        /// True when the last two of the <paramref name="length"/> bytes are the CRC of the others.
        /// </summary>
        public bool Verify(byte[] data, int length, CrcMode mode)
        {
            return ModbusHelper.CheckCRC(data, length);
        }
    }
}
