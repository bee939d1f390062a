namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Brackets around a table name in the EWCM 900 operator's text.
    /// </summary>
    internal static class E
    {
        internal const string EW_LBRAC = "(";

        internal const string EW_RBRAC = ")";
    }
}
