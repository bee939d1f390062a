using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Divides the lower number by the upper one; dividing by zero fails the expression.
    /// </summary>
    [Serializable]
    [ArchiveType(15233)]
    public class RpnOperatorDivision : RpnOperatorArithmetic
    {
        public RpnOperatorDivision() : base()
        {
        }

        protected override decimal? ArithmeticOperation(decimal firstOperand, decimal secondOperand)
        {
            if (secondOperand == 0)
            {
                return null;
            }
            return decimal.Divide(firstOperand, secondOperand);
        }
    }
}
