namespace Ixvoto.Presentation.Web.Settings
{
    using System.Collections.Generic;

    /// <summary>
    /// A naming template for a device, kept as an XML file in the site's /Templates/ folder: the
    /// names and alarm delays the naming page gives the resources of the devices it is applied to.
    /// </summary>
    public class NetworksDeviceTemplate
    {
        #region Fields

        private readonly IList<NetworksResourceTemplate> _resources = new List<NetworksResourceTemplate>();

        #endregion

        #region Properties

        /// <summary>
        /// The name of the template's file, without folder and extension.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The resources of the template; empty until the file is loaded whole.
        /// </summary>
        public IList<NetworksResourceTemplate> Resources
        {
            get { return _resources; }
        }

        #endregion
    }
}
