namespace Ixvoto.Presentation.Web.Settings
{
    using Ixvoto.Enums;

    /// <summary>
    /// One resource of a device template: the name and alarm delay given to the device's resource
    /// of the same type and code (for sensors, their ordinal among the sensors of that type).
    /// </summary>
    public class NetworksResourceTemplate
    {
        #region Properties

        /// <summary>
        /// The resource code, or the sensor's ordinal ("0", "1", ...) for digital and analog sensors.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The resource type the code belongs to.
        /// </summary>
        public ResourceType Type { get; set; }

        /// <summary>
        /// The alarm delay given to the resource.
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// The name given to the resource.
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
