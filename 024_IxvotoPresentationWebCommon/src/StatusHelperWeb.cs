using System;
using System.Web;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// The status images of the web pages.
    /// </summary>
    public class StatusHelperWeb
    {
        #region Constants

        private const string RESOURCES_IMAGE_FOLDER = "/media/img/Networks/Resources/";

        #endregion

        #region Private members

        private readonly HttpContext _context;

        #endregion

        #region Ctor

        public StatusHelperWeb(HttpContext context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the user to the courtesy page when the data acquisition is not running, before a
        /// page talks to the devices.
        /// </summary>
        public void CheckAcquisitionStatus()
        {
            new DataAcquisitionStatusHelper(_context).ManageRenvoraStatus(true);
        }

        /// <summary>
        /// The image of a resource type, given as the enum or as its number (e.g. a data row's
        /// ResourceType cell): the type's name under the resources image folder.
        /// </summary>
        public static string GetResourceImageUrl(object resourceType)
        {
            ResourceType type = (ResourceType)Convert.ToInt32(resourceType);
            return RESOURCES_IMAGE_FOLDER + type.ToString() + ".gif";
        }

        #endregion
    }
}
