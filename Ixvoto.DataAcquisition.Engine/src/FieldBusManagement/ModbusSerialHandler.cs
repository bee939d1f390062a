using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// Modbus RTU frames on a serial port: whole when their Modbus CRC checks.
    /// </summary>
    public class ModbusSerialHandler : GenericSerialHandler
    {
        private static ModbusSerialHandler _theInstance;

        public override bool StreamValidator(byte[] inputStream, ref int length)
        {
            return ModbusHelper.CheckCRC(inputStream, length);
        }

        public static ModbusSerialHandler Instance
        {
            get
            {
                if (_theInstance == null)
                {
                    _theInstance = new ModbusSerialHandler();
                }
                return _theInstance;
            }
        }
    }
}
