namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface describing a graphic element
    /// </summary>
    public interface IRVDElement
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets the x pos.
        /// </summary>
        /// <value>The x pos.</value>
        int XPos { get; }

        /// <summary>
        /// Gets the y pos.
        /// </summary>
        /// <value>The y pos.</value>
        int YPos { get; }

        /// <summary>
        /// Gets the type of the rvd element type <seealso cref="RVDType"/>.
        /// </summary>
        /// <value>The type of the rvd element type <seealso cref="RVDType"/>.</value>
        RVDType RVDType { get; }
    }
}
