namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Dictionary labels (module 1) of the errors the command pages report.
    /// </summary>
    public enum Errors
    {
        SessionExpired = 21101
    }
}
