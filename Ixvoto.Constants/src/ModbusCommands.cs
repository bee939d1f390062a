namespace Ixvoto.Constants
{
    /// <summary>
    /// Modbus command texts of the resource sheet.
    /// </summary>
    public static class ModbusCommands
    {
        /// <summary>
        /// A write command: its address is a virtual one.
        /// </summary>
        public const string Write = "WRITE";
    }
}
