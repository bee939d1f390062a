using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A constant of an RPN expression: solving it pushes a copy of its value.
    /// </summary>
    [Serializable]
    [ArchiveType(15300u)]
    public class RpnValue : RpnItem
    {
        private const uint DATA_VALUE_PID = 1;

        private DataValue _dataValue;

        public RpnValue()
        {
        }

        public RpnValue(DataValue dataValue)
        {
            _dataValue = dataValue;
        }

        [ArchiveProperty(DATA_VALUE_PID)]
        public DataValue DataValue
        {
            get { return _dataValue; }
            set { _dataValue = value; }
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (_dataValue == null)
            {
                return false;
            }
            // A copy is pushed, so operators that change a popped value in place leave the
            // constant untouched.
            stack.Push(new RpnValue(_dataValue.CloneValue()));
            return true;
        }

        /// <summary>
        /// Reads a decimal number, e.g. "12.5" or "-3".
        /// </summary>
        public override bool ConfigureFromString(string test)
        {
            NumericDataValue value = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
            if (test == null || !value.TryAssignAsString(test))
            {
                return false;
            }
            _dataValue = value;
            return true;
        }
    }
}
