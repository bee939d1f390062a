using System;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// This class handles the format rpn operator, given the format as a parameter
    /// </summary>
    [Serializable()]
    [Binarization.ArchiveType(15218)]
    public class RpnOperatorFormat : RpnOperator
    {
        private const uint FORMAT_PID = 100;
        private sbyte _format;
        
        /// <summary>
        /// Instanciante a new instance of the RpnOperatorFormat class
        /// </summary>
        public RpnOperatorFormat()
        {
        }

        /// <summary>
        /// Solves the expression, on the current device.
        /// </summary>
        /// <param name="stack">The stack on whitch to operate.</param>
        /// <param name="workspace">The curent workspace.</param>
        /// <returns>True when successful. False otherwise.</returns>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            NumericDataValue num = stack.PopValue() as NumericDataValue;
            if (num != null)
            {
                // The popped numeric value is changed in place and pushed back, so every other
                // holder of it sees the new format.
                num.PowerOfTen = Format;
                stack.Push(new RpnValue(num));
                return true;
            }
            // A value that is not numeric has already been popped and is lost when this returns
            // false.
            return false;
        }

        public override bool ConfigureFromString(string test)
        {
            const string prefix = "Format(";
            const string postfix = ")";
            // The match is exact and case-sensitive, e.g. "Format(-2)" sets Format to -2.
            if (!test.StartsWith(prefix) || !test.EndsWith(postfix))
            { return false; }
            test = test.Remove(0, prefix.Length);
            test = test.Remove(test.Length - postfix.Length, postfix.Length);
            int? result = StringConversions.FromSignedDecimalToInt32(test);
            if (result == null)
            { return false; }
            int value = result.Value;
            // Accepted formats run from -32 to 31; anything outside that range is rejected and
            // Format keeps its previous value.
            if (value < -32 || value > 31)
            { return false; }
            Format = (sbyte)value;
            return true;
        }

        [Binarization.ArchiveProperty(FORMAT_PID)]
        public sbyte Format
        {
            get { return _format; }
            set { _format = value; }
        }
    }
}
