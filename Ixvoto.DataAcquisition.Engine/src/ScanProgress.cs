/*
 * Holds a scan's progress as a count of completed steps and a total. Other assemblies can read
 * both values, but only the constructor and the internal setters change them, and nothing checks
 * that the steps stay within the total.
 */
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine
{
    public class ScanProgress : IScanProgress
    {
        private int _steps;

        private int _totalSteps;

        public ScanProgress(int steps, int totalSteps)
        {
            _steps = steps;
            _totalSteps = totalSteps;
        }

        public int Steps
        {
            get
            {
                return _steps;
            }
            internal set
            {
                _steps = value;
            }
        }

        public int TotalSteps
        {
            get
            {
                return _totalSteps;
            }
            internal set
            {
                _totalSteps = value;
            }
        }
   }
}
