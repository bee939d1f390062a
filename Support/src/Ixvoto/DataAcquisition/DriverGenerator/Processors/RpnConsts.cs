namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Separators of the parameter lists in the parameter-manager sheet.
    /// </summary>
    public static class RpnConsts
    {
        public static readonly char[] VISIBILITY_PARAMS_SEPARATORS = new char[] { ';', ',' };
    }
}
