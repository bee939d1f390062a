namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Dictionary ids of the events the plant reports.
    /// </summary>
    public enum DictionaryEventsEnum
    {
        EVENT_SENDINGNOTIFICATION_FAILED = 30120
    }
}
