using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Holds the current value of each resource, keyed by ResourceCoordinates. The bytes returned
    /// by Save are the form Load accepts to restore that state later, and Load reports false when
    /// it cannot restore them.
    /// </summary>
    public interface IBlackboard
    {
        /// <summary>
        /// Gets the resource data value stored in the blackboard for the given resource coordinates.
        /// </summary>
        /// <param name="coordinates">The resource coordinate.</param>
        /// <returns>
        /// IResourceDataValue stored in the blackboard
        /// </returns>
        IResourceDataValue GetResourceValue(ResourceCoordinates coordinates);

        /// <summary>
        /// Gets all the resource values currently available by the blackboard.
        /// </summary>
        Dictionary<ResourceCoordinates, IResourceDataValue> GetResourceValues();

        /// <summary>
        /// Sets the resource value.
        /// </summary>
        /// <typeparam name="T">value type</typeparam>
        /// <param name="coordinates">The resource coordinates.</param>
        /// <param name="value">The new value.</param>
        /// <returns>flag indicating success</returns>
        bool SetResourceValue<T>(ResourceCoordinates coordinates, T value);

        /// <summary>
        /// Save the blackboard valueso that it can e reloaded later on.
        /// </summary>
        /// <returns>The serialized state of the blackboard</returns>
        byte[] Save();

        /// <summary>
        /// Loads the specified saved blackboard state.
        /// </summary>
        /// <param name="savedData">The serialized blackboard to be loaded.</param>
        /// <returns>returns true if the lblackboars is sucessfully loaded otherwise returns false</returns>
        bool Load(byte[] savedData);
    }
}
