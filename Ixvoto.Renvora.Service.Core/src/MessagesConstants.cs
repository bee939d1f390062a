namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Dictionary ids (module 1) of the messages of the plant monitor.
    /// </summary>
    public enum MessagesConstants
    {
        ERROR_GENERICSETTING_NOT_FOUND = 1160,
        SERVICE_ACQ_STARTED = 30130,
        SERVICE_ACQ_STOPPED = 30131,
        ERROR_MSG_STRUCTURE_MAX_NUM_CHANGE_REACHED = 30132
    }
}
