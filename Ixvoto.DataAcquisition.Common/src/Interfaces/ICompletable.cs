namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class handling EventArgs for Modules that have
    /// an asynchronous type mechanism. For example
    /// parameter writing/reading.
    /// </summary>
    public interface ICompletable
    {
        /// <summary>
        /// Get the status of the operation.
        /// If false is returned, the operation is not complete yet.
        /// If true is returned, the operation is completed and the results are available.
        /// </summary>
        /// <value>a flag indicating of the command was completed</value>
        bool IsExecutionComplete { get; }
    }
}
