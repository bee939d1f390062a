namespace Ixvoto.Enums
{
    public enum PhysicalNetworkStatus
    {
        /// <summary>
        /// None is zero; reordering the members would change every stored value.
        /// </summary>
        None,
        Available,
        New,
        NoLink
    }
}
