using System.Xml.Serialization;
using System.Collections.Generic;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Operations;

using TD = Ixvoto.BusinessObjects.TranslatableDescription;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// A class to hold basic information about data, such as measurement units, value checker and actual value.
    /// </summary>
    public abstract class BasicDataModel : IdCoreModel
    {
        /// <summary>A string describing the unit of this data (volt, pascal...).</summary>
        private string _measurementUnit;
        /// <summary>A dictionary that associate recognizable DataValue with their corresponding description.</summary>
        private Dictionary<IReadableDataValue, TD> _valueLookup;

        /// <summary>
        /// Null means no decimal format has been fixed, and the specification then picks its own
        /// default.
        /// </summary>
        private sbyte? _decimalPosition;

        /// <summary>Initializes a new instance of the BasicDataModel class from a specification.</summary>
        /// <param name="device">The device containing this parameter.</param>
        /// <param name="ValueLookup">The specification to copy.</param>
        internal BasicDataModel(Device device, Drivers.IValueLookup ValueLookup)
            : base(device)
        {
            // When no lookup is given, ValueLookup stays null rather than becoming an empty
            // dictionary.
            SetLookupTable(ValueLookup);
        }

        /// <summary>Gets the measurement unit of this object.</summary>
        public string MeasurementUnit
        {
            get { return _measurementUnit; }
            internal set { _measurementUnit = value; }
        }

        /// <summary>Gets the binary length of this data, expressed in bits.</summary>
        public int BinaryRepresentationLength
        {
            // This builds a new empty value on every read just to measure its length, so avoid
            // calling it in tight loops.
            get { return CreateEmptyDataValue().BinaryRepresentationLength; }
        }

        public sbyte? DecimalPosition
        {
            get { return _decimalPosition; }
            set { _decimalPosition = value; }
        }

        /// <summary>
        /// Null means the data is not numeric, which is different from false, an unsigned number.
        /// </summary>
        public bool? IsSigned
        {
            get
            {
                NumericDataValue val = CreateEmptyDataValue() as NumericDataValue;
                if (val != null)
                {
                    return val.HasSign;
                }
                return null;
            }
        }

		public IDictionary<IReadableDataValue, TD> ValueLookup
		{
			get { return this._valueLookup; }
		}

        /// <summary>
        /// Builds the lookup table from the given value lookup.
        /// </summary>
        /// <param name="spec">The value lookup to copy.</param>
        private void SetLookupTable(Drivers.IValueLookup spec)
        {
            // A missing spec and a spec without a table are treated the same way and both leave
            // the table null.
            if (spec == null || spec.ValueLookup == null)
            {
                _valueLookup = null;
                return;
            }

            _valueLookup = new Dictionary<IReadableDataValue, TD>();
            foreach (KeyValuePair<DataValue, Drivers.DictionaryEntry> item in spec.ValueLookup)
            {
                // Dictionary.Add throws if the spec holds two keys that compare equal, so
                // duplicate lookup values abort construction.
                _valueLookup.Add(item.Key, item.Value.ToTranslatableDescription());
            }
        }

        internal virtual DataValue CreateEmptyDataValue()
        {
            // The current DecimalPosition is passed as the format, so changing it later changes
            // every empty value created afterwards.
            return SpecificationCore.GetEmptyDataValue(DecimalPosition);
        }

        protected abstract Drivers.SpecificationCore SpecificationCore
        {
            get;
        }
    }
}
