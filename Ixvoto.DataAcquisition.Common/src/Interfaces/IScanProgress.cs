namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Provides a simple interface for scan progress. 
    /// </summary>
    public interface IScanProgress
    {
        /// <summary>
        /// Gets the number of steps that have been achieved to date.
        /// </summary>
        /// <value>The number of steps achieved</value>
        int Steps { get; }

        /// <summary>
        /// Gets the total number of steps to be performed overall.
        /// </summary>
        /// <value>The total number of steps</value>
        int TotalSteps { get; }
    }
}
