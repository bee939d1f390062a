namespace SelnoLor
{
    /// <summary>
    /// Error codes passed to IRenvoraDBMngEvents.NotifyAsyncError. No caller names a value, so none
    /// is declared; GetAcqAsyncErrorDescription turns a code into text.
    /// </summary>
    public enum DBMNG_ERRORS
    {
    }
}
