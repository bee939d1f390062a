namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Interval sets every route can use: the default is the ALWAYS set (IDSet 0).
    /// </summary>
    public enum AvailabilityConstants
    {
        DefaultAvailability = 0
    }
}
