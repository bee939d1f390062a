using System;
using System.Web;
using Ixvoto.Enums;
using WebConstants = Ixvoto.Constants.WebConstants;
using WebImagesConstants = Ixvoto.Constants.WebImagesConstants;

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
            // The enum gives several names to one value, and ToString may return any of them, so
            // the types with an image of their own are named here.
            switch (type)
            {
                case ResourceType.None: return RESOURCES_IMAGE_FOLDER + WebImagesConstants.NONE;
                case ResourceType.AnalogInput: return RESOURCES_IMAGE_FOLDER + WebImagesConstants.ANALOG;
                case ResourceType.DigitalInput: return RESOURCES_IMAGE_FOLDER + WebImagesConstants.DIGITAL;
                case ResourceType.Status: return RESOURCES_IMAGE_FOLDER + WebImagesConstants.STATE;
                case ResourceType.Alarm: return RESOURCES_IMAGE_FOLDER + WebImagesConstants.ALARM;
            }
            return RESOURCES_IMAGE_FOLDER + type.ToString() + ".gif";
        }

        /// <summary>
        /// The device image: the no-link one when the device does not answer.
        /// </summary>
        public static string GetNoLinkImageUrl(object noLink)
        {
            return WebConstants.IMAGES_PATH_NETWORKS_DEVICES +
                (Convert.ToBoolean(noLink) ? WebImagesConstants.DEVICE_NOLINK : WebImagesConstants.DEVICE);
        }

        /// <summary>
        /// The alarm image of a status (the enum or its number); an active alarm blinks when
        /// animated is set, and disabled gives the gray images.
        /// </summary>
        public static string GetAlarmImageUrl(object alarmStatus, bool animated, bool enabled)
        {
            string image;
            switch ((AlarmsStatus)Convert.ToInt32(alarmStatus))
            {
                case AlarmsStatus.Active:
                    image = animated ? (enabled ? WebImagesConstants.ALARM_ACTIVE_ANIMATED : WebImagesConstants.ALARM_ACTIVE_ANIMATED_GRAY)
                                     : (enabled ? WebImagesConstants.ALARM_ACTIVE : WebImagesConstants.ALARM_ACTIVE_GRAY);
                    break;
                case AlarmsStatus.Confirmed:
                    image = enabled ? WebImagesConstants.ALARM_CONFIRMED : WebImagesConstants.ALARM_CONFIRMED_GRAY;
                    break;
                case AlarmsStatus.Ended:
                    image = enabled ? WebImagesConstants.ALARM_ENDED : WebImagesConstants.ALARM_ENDED_GRAY;
                    break;
                case AlarmsStatus.Sleeping:
                    image = enabled ? WebImagesConstants.ALARM_SLEEPING : WebImagesConstants.ALARM_SLEEPING_GRAY;
                    break;
                default:
                    image = enabled ? WebImagesConstants.ALARM_NOT_COMPUTABLE : WebImagesConstants.ALARM_NOT_COMPUTABLE_GRAY;
                    break;
            }
            return WebConstants.IMAGES_PATH_NETWORKS_ALARMS + image;
        }

        public static string GetCompressorImageUrl(object status)
        {
            return GetStateImageUrl(status, WebImagesConstants.COMPRESSOR_ON, WebImagesConstants.COMPRESSOR_OFF, WebImagesConstants.COMPRESSOR_NOT_COMPUTABLE);
        }

        public static string GetDefrostImageUrl(object status)
        {
            return GetStateImageUrl(status, WebImagesConstants.DEFROST_ON, WebImagesConstants.DEFROST_OFF, WebImagesConstants.DEFROST_NOT_COMPUTABLE);
        }

        public static string GetFanImageUrl(object status)
        {
            return GetStateImageUrl(status, WebImagesConstants.FAN_ON, WebImagesConstants.FAN_OFF, WebImagesConstants.FAN_NOT_COMPUTABLE);
        }

        public static string GetDoorImageUrl(object status)
        {
            return GetStateImageUrl(status, WebImagesConstants.DOOR_ON, WebImagesConstants.DOOR_OFF, WebImagesConstants.DOOR_NOT_COMPUTABLE);
        }

        /// <summary>
        /// On and Off (StateResourceStatus, or its number) give their images, a device without
        /// such a resource (None) an empty one, anything else the not-computable image.
        /// </summary>
        private static string GetStateImageUrl(object status, string onImage, string offImage, string notComputableImage)
        {
            string image;
            switch ((StateResourceStatus)Convert.ToInt32(status))
            {
                case StateResourceStatus.On: image = onImage; break;
                case StateResourceStatus.Off: image = offImage; break;
                case StateResourceStatus.None: image = WebImagesConstants.EMPTY_SMALL; break;
                default: image = notComputableImage; break;
            }
            return WebConstants.IMAGES_PATH_NETWORKS_RESOURCES + image;
        }

        #endregion
    }
}
