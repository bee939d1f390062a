/*
 * Operator that pops two values and pushes a boolean telling whether the lower one is less than
 * the upper one. DataValue.IsLessThan does the comparison. Missing operands, or values that can't
 * be compared, make Solve return false.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes true when the lower of the two values on top of the stack is less than the upper one.
    /// </summary>
    [Serializable]
    [ArchiveType(15205u)]
    public class RpnOperatorLessThan : RpnOperator
    {
        public RpnOperatorLessThan()
        {
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (stack.Count < 2)
            {
                return false;
            }
            // With 3 and then 5 pushed, first is 3 and second is 5, so the pushed result is true.
            DataValue second = stack.PopValue();
            DataValue first = stack.PopValue();
            if (first == null || second == null)
            {
                return false;
            }
            bool? result = first.IsLessThan(second);
            // A null from IsLessThan means the two values can't be compared, and the operator
            // fails.
            if (!result.HasValue)
            {
                return false;
            }
            stack.Push(new RpnValue(GetNewBooleanValue(result.Value)));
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
