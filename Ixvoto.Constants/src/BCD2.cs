namespace Ixvoto.Constants
{
    /// <summary>
    /// Output of the legacy DAM server generation.
    /// </summary>
    public static class BCD2
    {
        /// <summary>
        /// Name of the generated DAM server source of a mask ({0}).
        /// </summary>
        public const string BCD2DamServerFileName = "BCD2DamServer{0}.cpp";
    }
}
