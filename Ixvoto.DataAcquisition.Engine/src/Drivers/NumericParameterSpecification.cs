/*
 * Numeric parameter specification whose empty values take their sign, encoding and bit count from
 * the value access coordinates and their decimal position from a format fixer or an archived
 * multiplicator condition. A legacy archive property turns an old constant multiplicator into a
 * one-item condition, but only when no condition is set yet.
 */
using System;
using System.Xml.Serialization;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable, ArchiveType(21002)]
    public class NumericParameterSpecification : ParameterSpecification, IMultiplicatoConditionProperty
    {
        #region V6 properties

        private const uint VALUE_MULTIPLICATOR_LEGACY_PID = 105;
        private const uint MULTIPLICATOR_CONDITION_PID = 106;

        private ECondition _multiplicatorCondition;

        #endregion

        public NumericParameterSpecification() : base()
        {
        }

        /// <summary>
        /// Decimal position order: the formatFixer if given, else the condition's result if
        /// numeric, else 0. For example, a null fixer and a condition solving to 2 give 2; a
        /// non-numeric result leaves 0.
        /// </summary>
        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            sbyte decimalPosition = 0;

            if (formatFixer != null)
            {
                //parameter is managing it's  own format
                decimalPosition = (sbyte)formatFixer;
            }
            else  
            {
                //no format fixer specified 
                //check if the user defined a multiplicator
                if (_multiplicatorCondition != null) {
                    //execute it
                    DataValue condition = _multiplicatorCondition.Solve(null);
                    //use the result only if it is a numeric value
                    NumericDataValue numericValue = condition as NumericDataValue;
                    if (numericValue != null)
                    {
                        decimal value = numericValue.GetValue<decimal>();
                        // Decimal to sbyte truncates toward zero, so 2.7 becomes 2; a result
                        // outside -128 to 127 throws OverflowException.
                        decimalPosition = (sbyte)value;
                    }
                }
            }

            // ValueAccessCoordinates must be set; ExtractValue checks it before calling here.
            return new NumericDataValue(ValueAccessCoordinates.IsSigned,
                                        ValueAccessCoordinates.NumericEncoding,
                                        decimalPosition,
                                        (int)ValueAccessCoordinates.BitCount);
        }

        #region Interface IMultiplicatorConditionProperty

        [ArchiveProperty(MULTIPLICATOR_CONDITION_PID)]
        public ECondition MultiplicatorCondition {
            get {
                return _multiplicatorCondition;
            }
            set {
                _multiplicatorCondition = value;
            }
        }

        [ArchiveProperty(VALUE_MULTIPLICATOR_LEGACY_PID,true)]
        public sbyte ValueMultiplicatorLegacy {
            // Write-only: the legacy value lives on only as the constant it puts in the condition,
            // and a condition already set, for example from its own archive id, is left untouched.
            set {
                //if there's no multiplicatorCondition, then define a constant condition based on the decimal position
                if (_multiplicatorCondition == null) {
                    //create the condition
                    _multiplicatorCondition = new ECondition();
                    NumericDataValue multiplicator = new NumericDataValue(true, 0, 8);
                    multiplicator.SetValue((decimal)value);
                    _multiplicatorCondition.AddRpnItem(new RpnValue(multiplicator));
                }
            }
        }
        #endregion

        #region ParameterSpecification implementation
        [XmlIgnore]
        public override Ixvoto.Constants.DataValueType ValueType
        {
            get
            {
                return Ixvoto.Constants.DataValueType.NumericDataValueType;
            }
        }
        #endregion
    }
}
