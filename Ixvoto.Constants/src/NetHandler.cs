namespace Ixvoto.Constants
{
    /// <summary>
    /// Handler type texts of the resource sheet.
    /// </summary>
    public static class NetHandler
    {
        /// <summary>
        /// A Renvora OS stream, whose filter may give an array dimension.
        /// </summary>
        public const string DaqRenvoraOsistream = "DaqRenvoraOsistream";
    }
}
