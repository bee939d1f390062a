using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Encapsulates a device parameter.
    /// </summary>
    public interface IDaParameter : ITranslatable
    {
        /// <summary>
        /// Gets the unique identifier of the resource.
        /// </summary>
        /// <value>The id.</value>
        uint Id { get; }

        /// <summary>
        /// Gets the label of the resource.
        /// </summary>
        /// <value>The label.</value>
        string Label { get; }

        /// <summary>
        /// Gets the parameter group.
        /// </summary>
        /// <value>The parameter groups.</value>
        List<string> ParameterGroups { get; }

        /// <summary>
        /// Gets the measurement unit previewed label.
        /// </summary>
        /// <value>The measurement unit previewed label.</value>
        List<string> MeasurementUnitPreview { get; }

        /// <summary>
        /// Gets the measurement unit label.
        /// </summary>
        /// <value>The measurement unit label.</value>
        string MeasurementUnit { get; }

        /// <summary>
        /// Gets the Higher limit reference label.
        /// </summary>
        /// <value>The label.</value>
        string HigherLimitReferenceLabel { get; }

        /// <summary>
        /// Gets the higher limit of the value.
        /// </summary>
        /// <value>The higher limit.</value>
        IReadableDataValue HigherLimit { get; }

        /// <summary>
        /// Gets the Lower limit reference label.
        /// </summary>
        /// <value>The label.</value>
        string LowerLimitReferenceLabel { get; }

        /// <summary>
        /// Gets the lower limit of the value.
        /// </summary>
        /// <value>The lower limit.</value>
        IReadableDataValue LowerLimit { get; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>The default value.</value>
        IReadableDataValue DefaultValue { get; }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        DataValueType ValueType { get; }

        /// <summary>
        /// Gets the properties of the parameter.
        /// </summary>
        /// <value>The parameter properties.</value>
        ParameterProperties Properties { get; }

        /// <summary>
        /// Gets an empty data value to be used to either set/get parameter to/from a <see cref="IDaDevice"/>
        /// </summary>
        IDataValue GetEmptyDataValue();

        /// <summary>
        /// Gets the value lookup.
        /// </summary>
        /// <value>The value lookup.</value>
        IDictionary<IReadableDataValue, TranslatableDescription> ValueLookup { get; }

        /// <summary>
        /// The length required by the serialization of <see cref="ValueType"/>.
        /// </summary>
        /// <value>The length of the binary representation.</value>
        int BinaryRepresentationLength { get; }

        /// <summary>
        /// Gets the decimal position.
        /// </summary>
        /// <value>The decimal position.</value>
        sbyte? DecimalPosition { get; }

        /// <summary>
        /// Returns true if <see cref="ValueType"/> is signed.
        /// </summary>
        /// <value><c>true</c> if this instance is signed; otherwise, <c>false</c>.</value>
        bool? IsSigned { get; }
    }
}
