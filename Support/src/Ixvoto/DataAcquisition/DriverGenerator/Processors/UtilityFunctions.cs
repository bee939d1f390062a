namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Columns shared by the identity-code processors.
    /// </summary>
    public static class UtilityFunctions
    {
        public const string ENTITY_COLUMN = "ENTITY";
    }
}
