/*
 * Exposes five read-only, application-scoped string settings. Each is read by key through the
 * class indexer and cast to string. The default attribute supplies the value when the
 * configuration sets none.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Properties {

    /// <summary>
    /// The client type texts that classify a row of the client sheet; application-scoped, so Support.exe.config
    /// may set them.
    /// </summary>
    internal sealed partial class Settings {

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesRTC3")]
        public string P0435RTC3 {
            // The key text must equal the property name, because the indexer looks settings up by
            // that name. The cast assumes the stored value is a string.
            get { return ((string)(this["P0435RTC3"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesCTC3")]
        public string P0435CTC3 {
            get { return ((string)(this["P0435CTC3"])); }
        }

        /// <summary>
        /// Unlike the two type-name defaults above, this default and the next are short names, not
        /// namespace-qualified.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RTCSubscription")]
        public string SubscriptionType {
            get { return ((string)(this["SubscriptionType"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RTCCommandBlock")]
        public string CommandBlock {
            get { return ((string)(this["CommandBlock"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesAttribute")]
        public string AttributeType {
            get { return ((string)(this["AttributeType"])); }
        }
    }
}
