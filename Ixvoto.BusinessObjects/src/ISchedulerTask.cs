using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a Scheduler Task
    /// </summary>
    public interface ISchedulerTask
    {
        /// <summary>
        /// Gets or sets the New ID.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Gets or sets the New Name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the New Description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of the action.
        /// </summary>
        /// <value>The type of the action.</value>
        ISchedulerActionType ActionType { get; set; }

        /// <summary>
        /// Gets or sets the New Status (Enabled or Disabled).
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets New Export File Name (or array filter).
        /// </summary>
        string ExportFileName { get; set; }

        /// <summary>
        /// Gets or sets the New Command.
        /// </summary>
        ISchedulerCommand Command { get; set; }

    }
}
