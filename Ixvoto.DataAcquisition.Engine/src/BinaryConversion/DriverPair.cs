/*
 * Read-only value pair of a ParameterUintGetter and a ParameterCopyHandler, both fixed in the
 * constructor and exposed as First and Second.
 */
namespace BinaryConversion
{
    internal struct DriverPair
    {
        private readonly ParameterUintGetter _first;
        private readonly ParameterCopyHandler _second;

        public DriverPair(ParameterUintGetter first, ParameterCopyHandler second)
        {
            _second = second;
            _first = first;
        }

        public ParameterUintGetter First
        {
            get { return _first; }
        }

        public ParameterCopyHandler Second
        {
            get { return _second; }
        }
    }
}
