using System;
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

        #region Methods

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
