namespace Ixvoto.Enums
{
    /// <summary>
    /// Web server mode granted by the licence; Disabled (0) is the mode of an absent licence.
    /// </summary>
    public enum WebServerMode
    {
        Disabled = 0
    }
}
