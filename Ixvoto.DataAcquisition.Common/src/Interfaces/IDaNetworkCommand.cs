using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Encapsulate commands available for a given type of device.
    /// </summary>
    public interface IDaNetworkCommand : ITranslatable
    {
        #region Public attributes

        /// <summary>
        /// Gets the ResourceCoordinates.
        /// </summary>
        /// <value>The Resource coordinates.</value>
        ResourceId ResourceId { get; }

        /// <summary>
        /// Gets the Commande label.
        /// </summary>
        /// <value>The Commande label.</value>
        string Label { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is extended.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is extended; otherwise, <c>false</c>.
        /// </value>
        bool IsExtended { get; }

        #endregion Public attributes

        #region public functions

        /// <summary>
        /// Gets the network command operation handler.
        /// </summary>
        /// <returns>Returns the Network command operation request handler corresponds to the Network Command</returns>
        INetCommandOperationHandler GetNetworkCommandOperationHandler(int opId);

        /// <summary>
        /// Gets the collection of arguments of this command
        /// </summary>
        /// <returns>Collection of arguments</returns>
        ICommandArgumentCollection GetCommandArgumentCollection();

        #endregion
    }
}
