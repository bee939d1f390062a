/*
 * Describes a numeric argument of a network command. Its sign flag, power of ten and binary size
 * are archived under PIDs 101 to 103. GetEmptyDataValue builds a NumericDataValue from them, and
 * NetCommandArgumentCollection puts that value into the workspace when the command gives no value
 * for this argument.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A command argument holding a number, with or without sign, scaled by a power of ten.
    /// </summary>
    [Serializable]
    [ArchiveType(24120)]
    public class NumericWriteArgumentSpecification : WriteArgumentSpecification
    {
        private const uint HAS_SIGN_PID = 101;
        private const uint POWER_OF_TEN_PID = 102;
        private const uint BINARY_DATA_SIZE_PID = 103;

        private bool _hasSign;
        private sbyte _powerOfTen;
        /// <summary>
        /// Starts at Default rather than the enum's zero value, while _hasSign and _powerOfTen
        /// start at false and 0.
        /// </summary>
        private NumericDataValueBinarySize _binaryDataSize = NumericDataValueBinarySize.Default;

        public NumericWriteArgumentSpecification()
            : base()
        {
        }

        [ArchiveProperty(HAS_SIGN_PID)]
        public bool HasSign
        {
            get { return _hasSign; }
            set { _hasSign = value; }
        }

        [ArchiveProperty(POWER_OF_TEN_PID)]
        public sbyte PowerOfTen
        {
            get { return _powerOfTen; }
            set { _powerOfTen = value; }
        }

        [ArchiveProperty(BINARY_DATA_SIZE_PID)]
        public NumericDataValueBinarySize BinaryDataSize
        {
            get { return _binaryDataSize; }
            set { _binaryDataSize = value; }
        }

        /// <summary>
        /// Builds a new value from the three settings on each call, so each argument left without a
        /// value gets its own object.
        /// </summary>
        public override DataValue GetEmptyDataValue()
        {
            return new NumericDataValue(_hasSign, _powerOfTen, _binaryDataSize);
        }

        [XmlIgnore]
        public override DataValueType ValueType
        {
            get { return DataValueType.Numeric; }
        }
    }
}
