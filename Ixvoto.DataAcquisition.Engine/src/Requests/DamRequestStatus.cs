/*
 * Numbers request states 0 to 6. EmptyRequest is 0, and NotInitialized is 6, after Processed.
 */
namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// status of a request
    /// </summary>
    public enum DamRequestStatus
    {
        EmptyRequest = 0,
        RequestLoaded = 1,
        AwaitingReply = 2,
        AwaitingReplyFromTimeout = 3,
        AllReplyReceived = 4,
        Processed = 5,
        NotInitialized = 6,
    }
}
