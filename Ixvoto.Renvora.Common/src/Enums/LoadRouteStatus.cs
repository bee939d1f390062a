namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// The Status column of a route (LogicalDestinations): 0 enabled.
    /// </summary>
    public enum LoadRouteStatus
    {
        Activated = 0,
        Disabled = 1
    }
}
