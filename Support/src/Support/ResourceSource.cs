using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Legacy;

namespace Support
{
    /// <summary>
    /// What a resource report is built from: the driver name and its resources, in report order.
    /// </summary>
    internal class ResourceSource : List<Resource>
    {
        private string _driverName;

        /// <summary>
        /// Name of the driver the resources belong to.
        /// </summary>
        public string DriverName
        {
            get { return _driverName; }
            set { _driverName = value; }
        }
    }
}
