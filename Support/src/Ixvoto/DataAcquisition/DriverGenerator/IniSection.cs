using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.DriverGenerator {
    /// <summary>
    /// The key/value entries of one ini section, in file order.
    /// </summary>
    public class IniSection {
        private readonly Dictionary<String, String> values = new Dictionary<String, String>();

        public Dictionary<String, String> Values {
            get { return this.values; }
        }
    }
}
