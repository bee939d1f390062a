/*
 * Applies a bitwise NOT to the value on top of the RPN stack and pushes the result back as a new
 * value item.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType((uint)0x3B68u)]
    public class RpnOperatorNot : RpnOperator
    {
        public RpnOperatorNot()
        {
        }

        public override bool ConfigureFromString(string test)
        {
            // Always throws, so this operator cannot be configured from text.
            throw new Exception(Ixvoto.DataAcquisition.Engine.Drivers.CexcLanguageMapStrings.LS_000211_RpnOpParseFailed);
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            DataValue dataValue = stack.PopValue();
            if (dataValue == null)
            {
                return false;
            }
            dataValue = dataValue.BitwiseNot();
            // On this failure the popped operand is not restored, so the stack is left one item
            // shorter.
            if (dataValue == null)
            {
                return false;
            }
            RpnValue element = new RpnValue(dataValue);
            stack.Push(element);
            return true;
        }
    }
}
