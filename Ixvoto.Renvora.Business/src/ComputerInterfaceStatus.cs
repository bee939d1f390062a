namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// State of a communication interface as the communication page shows it.
    /// </summary>
    public enum ComputerInterfaceStatus
    {
        OK,
        DOWN,
        NO_LINK,
        SATELLITE_ANTENNA,
        AVAILABLE,
        NOT_DETECTED
    }
}
