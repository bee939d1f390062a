namespace Ixvoto.Constants
{
    /// <summary>
    /// Micronet command texts of the resource sheet.
    /// </summary>
    public static class NetCommands
    {
        /// <summary>
        /// A write command: its address is a virtual one.
        /// </summary>
        public const string Write = "WRITE";
    }
}
