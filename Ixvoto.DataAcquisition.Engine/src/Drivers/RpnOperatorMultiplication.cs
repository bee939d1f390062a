/*
 * An RPN arithmetic operator whose operation is the decimal product of its two operands.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(15232)]
    public class RpnOperatorMultiplication : RpnOperatorArithmetic
    {
        public RpnOperatorMultiplication() : base()
        {
        }
        protected override decimal? ArithmeticOperation(decimal firstOperand, decimal secondOperand)
        {
            // decimal.Multiply throws OverflowException when the product lies outside the decimal
            // range.
            return decimal.Multiply(firstOperand, secondOperand);
        }
    }
}
