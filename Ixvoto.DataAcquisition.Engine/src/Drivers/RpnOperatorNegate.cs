using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Unary operator: pops one value and pushes its negation.
    /// </summary>
    [Serializable]
    [ArchiveType(15235u)]
    public class RpnOperatorNegate : RpnOperator
    {
	      public RpnOperatorNegate() 
	      {}
	
	    /// <summary>
	    /// Execute the operator.
	    /// </summary>
	    /// <param name="stack"></param>
	    /// <param name="workspace"></param>
	    /// <returns>Indicates whether or not the operation is a success.</returns>
	    public override bool Solve(RpnItemStack stack, EWorkspace workspace)
	    {
	        DataValue value1 = stack.PopValue();
	        if (value1 == null) return false;

            // Null from Negate means the value's type cannot be negated; the popped value is not
            // pushed back.
            value1 = value1.Negate();
            if (value1 == null) return false;
	       RpnValue rpnVal = new RpnValue(value1);
	        stack.Push(rpnVal);

            return true;
        }

        /// <summary>
        /// Not supported: this operator takes no custom value.
        /// </summary>
        /// <param name="test">string to be parsed.</param>
        /// <returns>Never returns; always throws.</returns>
        public override bool ConfigureFromString(string test)
        {
            // This operator has no operand text, so configuring it from a string is always an
            // error.
            throw new Exception("Negate does not have a custom value.");
        }
    }
}
