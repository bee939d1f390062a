/*
 * Base for bindings that test a target object through Matches; each binding also carries the
 * driver parts and an index, set once by the constructor and read through Parts and Index.
 */
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
    internal abstract class DriverBinding
    {
        private readonly DriverParts _parts;
        private readonly int _index;

        public abstract bool Matches(object target);

        public DriverBinding(DriverParts parts, int index)
        {
            _parts = parts;
            _index = index;
        }

        public DriverParts Parts
        {
            get { return _parts; }
        }

        public int Index
        {
            get { return _index; }
        }
    }
}
