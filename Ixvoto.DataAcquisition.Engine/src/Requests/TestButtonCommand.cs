namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// identify the commands to send to instrument during a test button operation 
    /// </summary>
    public enum TestButtonCommand
    {
        /// <summary>
        /// modbus function code 0x11 : expected reply is a modbus length  10 
        /// </summary>
        ModbusDalvatoFamilyAndReleaseIdentificationCommand = 0,
        /// <summary>
        /// micronet keyver command code 0x014 : expected micronet reply having a length equal to 11 increasing of the expected length of the modbus reply
        /// </summary>
        MicronetKeyVerCommandAndModbusDalvatoFamilyAndReleaseIdentificationCommand = 1,
        /// <summary>
        /// write command code 0x08 : expected micronet reply having a length equal to 11 increasing of the expected length of the modbus reply
        /// </summary>
        MicronetPhysicalWriteCommandSendToKey = 2,
        /// <summary>
        /// modbus H03 command
        /// </summary>
        ModbusReadH03Command = 3,
        /// <summary>
        /// modbus H06 command
        /// </summary>
        ModbusWriteH06Command = 6,
        /// <summary>
        /// modbus H10 command
        /// </summary>
        ModbusWriteH10Command = 10,
        /// <summary>
        /// modbus H16 command
        /// </summary>
        ModbusWriteH16Command = 16,
    }
}
