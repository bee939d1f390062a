/*
 * Operator that pops two values and pushes a boolean telling whether DataValue.IsEqualTo finds
 * them equal. It fails only when fewer than two items are on the stack or an operand is null.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes true when the two values on top of the stack are equal.
    /// </summary>
    [Serializable]
    [ArchiveType(15203u)]
    public class RpnOperatorEquals : RpnOperator
    {
        public RpnOperatorEquals()
        {
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (stack.Count < 2)
            {
                return false;
            }
            DataValue second = stack.PopValue();
            DataValue first = stack.PopValue();
            if (first == null || second == null)
            {
                return false;
            }
            // Equality always yields a result, so once both operands are present the operator
            // succeeds. This differs from the ordered comparisons.
            stack.Push(new RpnValue(GetNewBooleanValue(first.IsEqualTo(second))));
            return true;
        }

        /// <summary>
        /// This operator can't be configured from text; every call throws.
        /// </summary>
        public override bool ConfigureFromString(string test)
        {
            throw new Exception(Ixvoto.DataAcquisition.Engine.Drivers.CexcLanguageMapStrings.LS_000211_RpnOpParseFailed);
        }
    }
}
