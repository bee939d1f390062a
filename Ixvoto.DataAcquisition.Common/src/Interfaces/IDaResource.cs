using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating the <seealso cref="DeviceResource" />
    /// </summary>
    public interface IDaResource : ITranslatable
    {
        /// <summary>
        /// The length required by the serialization of <see cref="ValueType"/>.
        /// </summary>
        /// <value>The length of the binary representation.</value>
        int BinaryRepresentationLength { get; }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        ResourceCategory Category { get; }

        /// <summary>
        /// Gets the decimal position.
        /// </summary>
        /// <value>The decimal position.</value>
        sbyte? DecimalPosition { get; }

        /// <summary>
        /// Gets a value that indicates the specific resource position within the blackboard.
        /// </summary>
        /// <value>The index.</value>
        uint Index { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IDaResource"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if [is enabled]; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Returns true if <see cref="ValueType"/> is signed.
        /// </summary>
        /// <value><c>true</c> if this instance is signed; otherwise, <c>false</c>.</value>
        bool? IsSigned { get; }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        string Label { get; }

        /// <summary>
        /// Gets the measurement unit.
        /// </summary>
        /// <value>The measurement unit.</value>
        string MeasurementUnit { get; }

        /// <summary>
        /// Gets the resource coordinates.
        /// </summary>
        /// <value>The resource coordinates.</value>
        ResourceCoordinates ResourceCoordinates { get; }

        /// <summary>
        /// Gets the resource type.
        /// </summary>
        /// <value>The resource type.</value>
        ResourceType ResourceType { get; }

        /// <summary>
        /// Gets the value lookup.
        /// </summary>
        /// <value>The value lookup.</value>
        IDictionary<IReadableDataValue, TranslatableDescription> ValueLookup { get; }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        DataValueType ValueType { get; }
    }
}
