/*
 * Extracts a run of bits from a workspace variable's raw bytes and pushes it onto the RPN stack as
 * a NumericDataValue that is BitCount bits wide. ConfigureFromString sets VariableId, StartBit and
 * BitCount from text. Solve then looks the variable up and checks that the bit range lies inside
 * its bytes. It cuts the range out with BitField and wraps the result in an RpnValue.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes, as a number, BitCount bits of a workspace variable's raw bytes from StartBit on.
    /// </summary>
    [Serializable]
    [ArchiveType(15404u)]
    public class RpnVariableBufferGet : RpnVariable
    {
        private const uint START_BIT_PID = 100;
        private const uint BIT_COUNT_PID = 101;

        private ushort _startBit;
        private ushort _bitCount;

        public RpnVariableBufferGet()
        { }

        [ArchiveProperty(START_BIT_PID)]
        public ushort StartBit
        {
            get { return _startBit; }
            set { _startBit = value; }
        }

        [ArchiveProperty(BIT_COUNT_PID)]
        public ushort BitCount
        {
            get { return _bitCount; }
            set { _bitCount = value; }
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (workspace == null)
            {
                return false;
            }
            DataValue buffer = workspace.GetVariable(VariableId);
            // StartBit + BitCount is computed as int, so adding two ushorts can't wrap. For
            // example, StartBit 8 and BitCount 16 end at bit 24, which a 3-byte buffer (24 bits)
            // holds and a 2-byte buffer does not.
            if (buffer == null || buffer.RawBytes == null || (StartBit + BitCount) > buffer.RawBytes.Length * 8)
            {
                return false;
            }
            BitField field = new BitField(buffer.RawBytes, StartBit, BitCount).ShiftToBase();
            NumericDataValue value = new NumericDataValue(false, 0, BitCount);
            value.RawBytes = field.Data;
            stack.Push(new RpnValue(value));
            return true;
        }

        /// <summary>
        /// Reads "name,startBit,bitCount", e.g. "BUF,8,16".
        /// </summary>
        public override bool ConfigureFromString(string test)
        {
            string[] parts = test.Split(',');
            ushort startBit;
            ushort bitCount;
            if (parts.Length != 3 || !ushort.TryParse(parts[1], out startBit) || !ushort.TryParse(parts[2], out bitCount))
            {
                return false;
            }
            // Nothing is assigned unless all three parts parse, so a bad string leaves the earlier
            // settings in place.
            VariableId = parts[0];
            StartBit = startBit;
            BitCount = bitCount;
            return true;
        }
    }
}
