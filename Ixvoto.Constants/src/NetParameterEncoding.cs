namespace Ixvoto.Constants
{
    /// <summary>
    /// Encoding texts of the complemented column of the resource sheet.
    /// </summary>
    public static class NetParameterEncoding
    {
        public const string Unsigned = "UNSIGNED";
        public const string Complemented2 = "COMPLEMENTED2";
    }
}
