/*
 * Holds two parallel archived arrays, with visibility levels in Values and parameter counts in
 * Counts, and totals the counts that are visible at a given level.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(20052)]
    public class ParametersVisibilitySummary
    {
        private const uint VALUES_PID = 1;
        private const uint COUNTS_PID = 2;
        private int[] _values;
        private int[] _counts;

        public ParametersVisibilitySummary()
        {
        }

        public int HowManyParameters(int level)
        {
            int hmp = 0;
            // Returns 0 if either array is null or their lengths differ. With Values {1, 3},
            // Counts {5, 2} and level 2, only the entry with value 3 qualifies, giving 2.
            if (_values != null && _counts != null && _values.Length == _counts.Length)
            {
                int max = _values.Length;
                for (int index = 0; index < max; index++)
                {
                    if (level <= _values[index])
                    {
                        hmp += _counts[index];
                    }
                }
            }
            return hmp;
        }

        [ArchiveProperty(VALUES_PID)]
        public int[] Values
        {
            get { return _values; }
            set { _values = value; }
        }

        [ArchiveProperty(COUNTS_PID)]
        public int[] Counts
        {
            get { return _counts; }
            set { _counts = value; }
        }
    }
}
