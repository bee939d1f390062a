namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Dictionary labels (module 1) of a command's result on a device: done and failed are the
    /// dictionary's operation-completed/operation-failed labels.
    /// </summary>
    public enum Web
    {
        SuccessCommand = 841,
        FailedCommand = 843,
        NotActivedCommand = 21102
    }
}
