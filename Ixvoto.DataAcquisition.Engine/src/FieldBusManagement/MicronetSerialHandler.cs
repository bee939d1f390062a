/*
 * Checks Micronet frames received on a serial port by their CRC over the first length bytes, and
 * hands out one shared handler through Instance, made on first access.
 */
using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// Micronet frames on a serial port: whole when their Micronet CRC checks.
    /// </summary>
    public class MicronetSerialHandler : GenericSerialHandler
    {
        private static MicronetSerialHandler _theInstance;

        /// <summary>
        /// length is passed by reference to fit the base signature and is left as it is.
        /// </summary>
        public override bool StreamValidator(byte[] inputStream, ref int length)
        {
            return MicronetHelper.CheckCRC(inputStream, length);
        }

        public static MicronetSerialHandler Instance
        {
            get
            {
                if (_theInstance == null)
                {
                    _theInstance = new MicronetSerialHandler();
                }
                return _theInstance;
            }
        }
    }
}
