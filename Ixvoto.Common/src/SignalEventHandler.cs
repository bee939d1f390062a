namespace Ixvoto.Common
{
    /// <summary>
    /// An event that carries no sender and no arguments.
    /// </summary>
    public delegate void SignalEventHandler();
}
