using System;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating the <seealso cref="ResourceDataValue"/>.
    /// </summary>
    public interface IResourceDataValue : IReadableDataValue
    {
        /// <summary>
        /// Gets the resource coordinates.
        /// </summary>
        /// <value>The resource coordinates.</value>
        ResourceCoordinates ResourceCoordinates { get; }

        /// <summary>
        /// Gets the resource.
        /// </summary>
        /// <value>The resource.</value>
        IDaResource IDaResource { get; }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        IDaDevice IDaDevice { get; }

        /// <summary>
        /// Occurs when the ResourceValue has changed.
        /// </summary>
        event EventHandler<ResourceDataValueChangedEventArgs> ResourceValueChanged;
    }
}
