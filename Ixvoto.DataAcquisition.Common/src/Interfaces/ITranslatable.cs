using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Shared by parameters, resources, commands and command arguments for their
    /// TranslatableDescription.
    /// </summary>
    public interface ITranslatable
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        TranslatableDescription Description { get; }
    }
}
