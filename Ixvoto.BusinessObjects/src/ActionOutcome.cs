namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The status of an action.
    /// </summary>
    public enum ActionOutcome : short
    {
        /// <summary>
        /// The action hasn't been issued yet.
        /// </summary>
        None,
        /// <summary>
        /// The action was successful.
        /// </summary>
        Succeded,
        /// <summary>
        /// The action failed.
        /// </summary>
        Failed,
        /// <summary>
        /// The action has failed but is being retried.
        /// </summary>
        Retrying,
    }
}
