/*
 * Operator that pops two values and pushes their bitwise or, as computed by DataValue.BitwiseOr.
 * Too few items, a null operand or a null result makes Solve return false.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Bitwise or of the two values on top of the stack.
    /// </summary>
    [Serializable]
    [ArchiveType(15209u)]
    public class RpnOperatorOr : RpnOperator
    {
        public RpnOperatorOr()
        {
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (stack.Count < 2)
            {
                return false;
            }
            // The upper value becomes the second operand. Both are popped before the null check,
            // so on failure they are already removed.
            DataValue second = stack.PopValue();
            DataValue first = stack.PopValue();
            if (first == null || second == null)
            {
                return false;
            }
            // A null result means the two values can't be combined, and the operator fails.
            DataValue result = first.BitwiseOr(second);
            if (result == null)
            {
                return false;
            }
            stack.Push(new RpnValue(result));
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
