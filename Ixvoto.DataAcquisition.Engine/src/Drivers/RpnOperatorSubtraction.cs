/*
 * Arithmetic operator that subtracts the upper operand from the lower one: pushing 7 and then 2
 * gives 5.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Subtracts the upper number from the lower one.
    /// </summary>
    [Serializable]
    [ArchiveType(15231)]
    public class RpnOperatorSubtraction : RpnOperatorArithmetic
    {
        public RpnOperatorSubtraction() : base()
        {
        }

        protected override decimal? ArithmeticOperation(decimal firstOperand, decimal secondOperand)
        {
            // decimal.Subtract throws OverflowException when the result lies outside the decimal
            // range.
            return decimal.Subtract(firstOperand, secondOperand);
        }
    }
}
