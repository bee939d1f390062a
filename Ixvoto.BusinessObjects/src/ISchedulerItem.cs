using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a Scheduler Item 
    /// </summary>
    public interface ISchedulerItem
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
        /// Gets or sets the New Description LocaleID.
        /// </summary>
        short DescriptionLocaleID { get; set; }

        /// <summary>
        /// Gets or sets the New Description Index.
        /// </summary>
        short DescriptionIndex { get; set; }

    }
}
