namespace Ixvoto.Enums
{
    /// <summary>
    /// Implicit numbering starts at zero; inserting a member renumbers every later member.
    /// </summary>
    public enum DeviceState
    {
        None,
        Unchanged,
        Replaced,
        New,
        NotDetected,
        NotSupported,
        Unknown
    }
}
