namespace Ixvoto.DataAcquisition.Engine.Resources
{
    /// <summary>
    /// Culture-related resource keys of the engine. Each property gives the key under which the
    /// text is looked up; the texts themselves are not held here.
    /// </summary>
    internal static class CultureRelated
    {
        internal static string FIELDBUS_MANAGER_SND_THD_NAM
        {
            get { return "FIELDBUS_MANAGER_SND_THD_NAM"; }
        }

        internal static string FIELDBUS_MANAGER_RCV_THD_NAM
        {
            get { return "FIELDBUS_MANAGER_RCV_THD_NAM"; }
        }
    }
}
