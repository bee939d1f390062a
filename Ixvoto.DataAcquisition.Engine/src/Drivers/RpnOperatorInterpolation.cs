/*
 * Maps the popped number through a piecewise-linear table. The look-up base fills the table and
 * the default through ManageLookUpTable and ManageDefaultValue. Solve pops the input and calls
 * Interpolate, which scans XTable in order. Solve then pushes either the interpolated result as a
 * new signed numeric value or a copy of DefaultValue. Interpolate returns null for a value outside
 * the table, for unusable tables, and between two equal X points.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Linear interpolation of the value on top of the stack through a table of points (XTable
    /// ascending, YTable the values at those points). A value outside the table, or a table that
    /// can't be used, gives the default value.
    /// </summary>
    [Serializable]
    [ArchiveType(15217)]
    public class RpnOperatorInterpolation : RpnOperatorLookUpCore
    {
        /// <summary>
        /// Identifiers passed to the ArchiveProperty attributes on the three properties below.
        /// </summary>
        private const uint DEFAULT_VALUE_PID = 100;
        private const uint X_TABLE_PID = 101;
        private const uint Y_TABLE_PID = 102;

        private NumericDataValue _defaultValue;
        private NumericDataValue[] _xTable;
        private NumericDataValue[] _yTable;

        public RpnOperatorInterpolation()
        {
        }

        #region Properties
        [ArchiveProperty(DEFAULT_VALUE_PID)]
        public NumericDataValue DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        [ArchiveProperty(X_TABLE_PID)]
        public NumericDataValue[] XTable
        {
            get { return _xTable; }
            set { _xTable = value; }
        }

        [ArchiveProperty(Y_TABLE_PID)]
        public NumericDataValue[] YTable
        {
            get { return _yTable; }
            set { _yTable = value; }
        }
        #endregion

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            // A non-numeric input fails the operator.
            NumericDataValue input = stack.PopValue() as NumericDataValue;
            if (input == null)
            {
                return false;
            }
            decimal? result = Interpolate(input.GetValue<decimal>());
            DataValue output;
            if (result.HasValue)
            {
                NumericDataValue value = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
                value.SetValue(result.Value);
                output = value;
            }
            else
            {
                // Without a default, an input that can't be interpolated fails the operator.
                if (_defaultValue == null)
                {
                    return false;
                }
                output = _defaultValue.CloneValue();
            }
            stack.Push(new RpnValue(output));
            return true;
        }

        private decimal? Interpolate(decimal x)
        {
            // Both tables must be present and non-empty, and they must have the same length.
            if (_xTable == null || _yTable == null || _xTable.Length == 0 || _xTable.Length != _yTable.Length)
            {
                return null;
            }
            // Trace with X {0,10,20}, Y {0,100,400} and x = 15: no match at index 0 or 1, then at
            // index 2 the result is 100 + 300 × 5 / 10 = 250.
            for (int index = 0; index < _xTable.Length; index++)
            {
                decimal x1 = _xTable[index].GetValue<decimal>();
                if (x == x1)
                {
                    return _yTable[index].GetValue<decimal>();
                }
                // Index 0 only checks for an exact match. A value below X[0] is caught at index 1
                // by the x < x0 test.
                if (index > 0 && x < x1)
                {
                    decimal x0 = _xTable[index - 1].GetValue<decimal>();
                    // x < x0 means x lies before the earlier point, for example below the table's
                    // start. Equal neighbouring X values would divide by zero.
                    if (x < x0 || x1 == x0)
                    {
                        return null;
                    }
                    decimal y0 = _yTable[index - 1].GetValue<decimal>();
                    decimal y1 = _yTable[index].GetValue<decimal>();
                    return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
                }
            }
            // A value past the last X point gets no result.
            return null;
        }

        #region RpnOperatorLookUpCore
        /// <summary>
        /// A non-numeric default clears the stored default and reports failure.
        /// </summary>
        protected override bool ManageDefaultValue(DataValue value)
        {
            _defaultValue = value as NumericDataValue;
            return _defaultValue != null;
        }

        /// <summary>
        /// The table's keys are the X points and its values the Y points; all must be numeric.
        /// </summary>
        protected override bool ManageLookUpTable(List<DataValue[]> table)
        {
            // Expects exactly two rows of equal length: the X points, then the Y points.
            if (table == null || table.Count != 2 || table[0].Length != table[1].Length)
            {
                return false;
            }
            // Two empty rows are accepted here, but Interpolate then returns null for every input.
            NumericDataValue[] xTable = new NumericDataValue[table[0].Length];
            NumericDataValue[] yTable = new NumericDataValue[table[1].Length];
            for (int index = 0; index < xTable.Length; index++)
            {
                xTable[index] = table[0][index] as NumericDataValue;
                yTable[index] = table[1][index] as NumericDataValue;
                // A non-numeric entry fails before either field is assigned, so the previous
                // tables stay in place.
                if (xTable[index] == null || yTable[index] == null)
                {
                    return false;
                }
            }
            _xTable = xTable;
            _yTable = yTable;
            return true;
        }
        #endregion
    }
}
