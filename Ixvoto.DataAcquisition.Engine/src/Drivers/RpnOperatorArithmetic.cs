/*
 * Shared Solve for the binary arithmetic operators. It pops two numeric values, converts both to
 * decimal, and lets the derived ArithmeticOperation compute the result. The result is pushed as a
 * new signed numeric value. A non-numeric operand or a null result fails the operator.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Arithmetic on the two numeric values on top of the stack; the operation itself is given by
    /// the derived operator.
    /// </summary>
    [Serializable]
    [ArchiveType(15234u)]
    public abstract class RpnOperatorArithmetic : RpnOperator
    {
        protected RpnOperatorArithmetic()
        {
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (stack.Count < 2)
            {
                return false;
            }
            // The as-casts turn a non-numeric operand into null. Both are popped before the check,
            // so they are lost even when the operator fails.
            NumericDataValue second = stack.PopValue() as NumericDataValue;
            NumericDataValue first = stack.PopValue() as NumericDataValue;
            if (first == null || second == null)
            {
                return false;
            }
            // The lower value is the first operand: pushing 7 and then 2 gives
            // ArithmeticOperation(7, 2), which subtraction turns into 5.
            decimal? result = ArithmeticOperation(first.GetValue<decimal>(), second.GetValue<decimal>());
            if (!result.HasValue)
            {
                return false;
            }
            // The result always gets a fresh signed value of the default binary size, whatever
            // sizes the operands had.
            NumericDataValue value = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
            value.SetValue(result.Value);
            stack.Push(new RpnValue(value));
            return true;
        }

        /// <summary>
        /// Return null to fail the expression; division does this for a zero divisor.
        /// </summary>
        protected abstract decimal? ArithmeticOperation(decimal firstOperand, decimal secondOperand);

        /// <summary>
        /// Arithmetic operators can't be configured from text; every call throws.
        /// </summary>
        public override bool ConfigureFromString(string test)
        {
            throw new Exception(Ixvoto.DataAcquisition.Engine.Drivers.CexcLanguageMapStrings.LS_000211_RpnOpParseFailed);
        }
    }
}
