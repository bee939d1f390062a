/*
 * Stack of RPN items with a helper that pops the top item and returns its DataValue.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Summary description for RpnItemStack.
	/// </summary>
	public class RpnItemStack : System.Collections.Generic.Stack<RpnItem>
	{
		public RpnItemStack():base()
		{
		}

        public DataValue PopValue()
        {
            // The item is removed even when it is not an RpnValue, in which case null is returned.
            RpnItem rpn = Pop();
            RpnValue value = rpn as RpnValue;
            if (value == null)
                return null;
            return value.DataValue;
        }
	}
}
