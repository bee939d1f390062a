using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Adds the two numbers on top of the stack.
    /// </summary>
    [Serializable]
    [ArchiveType(15230)]
    public class RpnOperatorAddition : RpnOperatorArithmetic
    {
        public RpnOperatorAddition() : base()
        {
        }

        protected override decimal? ArithmeticOperation(decimal firstOperand, decimal secondOperand)
        {
            return decimal.Add(firstOperand, secondOperand);
        }
    }
}
