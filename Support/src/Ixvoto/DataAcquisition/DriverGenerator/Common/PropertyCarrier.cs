using System;
using Ixvoto.DataAcquisition.Common;
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    /// <summary>
    /// Holds a single value of the given type as a property.
    /// </summary>
    /// <typeparam name="T">Type of the carried value</typeparam>
    public class PropertyCarrier<T>
    {
        /// <summary>
        /// Starts at the default of T (null for reference types) until AsProperty is set; nothing
        /// else reads or writes it.
        /// </summary>
        private T m_prop;
        public PropertyCarrier()
        {
        }
        /// <summary>
        /// The carried value.
        /// </summary>
        public T AsProperty
        {
            get { return m_prop; }
            set { m_prop = value; }
        }
    }
}
