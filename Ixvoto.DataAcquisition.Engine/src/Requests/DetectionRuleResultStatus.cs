namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// indicate the status the result of a detection rule
    /// </summary>
    public enum DetectionRuleResultStatus
    {
        /// <summary>
        /// indicate that the detection rule has not yet been evaluated
        /// </summary>
        NotEvaluated,
        /// <summary>
        /// indicate that the rule was fully evaluated and satisfied
        /// </summary>
        Satisfied,
        /// <summary>
        /// indicate that the rule was fully evaluated and but not satisfied
        /// </summary>
        NotSatisfied,
        /// <summary>
        /// indicate that teh rule could not be evaluated because no link is detected
        /// </summary>
        NoLink,
    }
}
