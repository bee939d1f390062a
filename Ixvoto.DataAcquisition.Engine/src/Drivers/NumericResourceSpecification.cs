using System;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// This resource specification type describes numeric Drivers, ie Drivers whose value
    /// is the numeric expression of a variable with optional multiplicator dimensions.
    /// </summary>
    [global::System.Serializable, ArchiveType(22002) ]
    public class NumericResourceSpecification : ResourceSpecification, IMultiplicatoConditionProperty
    {
        /// <summary>
        /// The legacy identifier of the ValueMultiplicator
        /// </summary>
        private const uint VALUE_MULTIPLICATOR_LEGACY_PID = 101;

        /// <summary>
        /// The identifier of the MultiplicatorCondition
        /// </summary>
        private const uint MULTIPLICATOR_CONDITION_PID = 102;

        private ECondition _multiplicatorCondition;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NumericResourceSpecification"/> class.
        /// </summary>
        public NumericResourceSpecification()
            : base()
        {
        }

        /// <summary>
        /// Gets an empty data value that corresponds to the Driver.
        /// </summary>
        /// <param name="formatFixer">Overrides the dimensions format fixer</param>
        /// <returns>See <see cref="M:ResourceSpecification.GetEmptyDataValue(nullablesbyte)"/></returns>
        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            // A missing formatFixer falls back to 0.
            sbyte dimensionsFormatFixer = 0;
            if (formatFixer != null) dimensionsFormatFixer = (sbyte)formatFixer;

            // A driver that has an evaluation condition gets a signed value with default size,
            // whatever its access coordinates say.
            if (this.ValueEvaluationCondition != null)
            {
                return new NumericDataValue(true, dimensionsFormatFixer, NumericDataValueBinarySize.Default);
            }
            else
            {

                // Otherwise the raw access coordinates set the sign, encoding and bit width of the
                // value.
                return new NumericDataValue(
                    this.ValueAccessCoordinates.IsSigned, 
                    this.ValueAccessCoordinates.NumericEncoding, 
                    dimensionsFormatFixer,
                    (int)this.ValueAccessCoordinates.BitCount);
            }
        }

        /// <summary>
        /// Gets or sets the serialized <see cref="P:MultiplicatorCondition"/>.
        /// </summary>
        [ArchiveProperty(MULTIPLICATOR_CONDITION_PID)]
        public ECondition MultiplicatorCondition
        {
            get { return this._multiplicatorCondition; }
            set { this._multiplicatorCondition = value; }
        }

        /// <summary>
        /// Gets or sets the legacy multiplicator.
        /// </summary>
        /// <value>The value multiplicator.</value>
        /// <remarks>This property setter adds the value to the RPN condition.</remarks>
        [ArchiveProperty(VALUE_MULTIPLICATOR_LEGACY_PID)]
        public sbyte ValueMultiplicatorLegacy
        {
            // This always reads back 0; the value lives only in MultiplicatorCondition.
            get { return 0; }
            set
            {
                // The legacy value is only used when no condition is set, so a condition read from
                // id 102 is kept as it is.
                if (this._multiplicatorCondition == null)
                {
                    this._multiplicatorCondition = new ECondition();
                    // The value is held as a signed 8-bit number, which matches the sbyte range of
                    // the legacy field.
                    NumericDataValue dataValue = new NumericDataValue(true, 0, 8);
                    dataValue.SetValue<decimal>((decimal)value);
                    this._multiplicatorCondition.AddRpnItem(new RpnValue(dataValue));
                }
            }
        }

        /// <summary>
        /// Cast the value appropriately to the <see cref="P:ValueEvaluationCondition"/> data type
        /// </summary>
        /// <param name="value">The value to be cast</param>
        /// <returns>The cast value</returns>
        protected override DataValue ValueConditionCast(DataValue value)
        {
            // Anything that is not numeric becomes null, because only numeric values fit this
            // specification.
            if (value is NumericDataValue) return value;

            return null;
        }
    }
}
