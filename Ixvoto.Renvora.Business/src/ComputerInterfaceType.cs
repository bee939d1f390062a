namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// The kind of connection a communication interface of the computer gives.
    /// </summary>
    public enum ComputerInterfaceType
    {
        LAN,
        SatelliteAntenna
    }
}
