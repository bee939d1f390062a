using System;

namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// A setting of one dial-up connection medium.
    /// </summary>
    public class ConnectionGenericSetting<T> : GenericSetting<T>
    {
        public ConnectionGenericSetting(string key, T defaultValue, Func<string, T> deserializer, MediumCompatibility medium) : base(key, defaultValue, deserializer)
        {
            Medium = medium;
        }

        /// <summary>
        /// The medium the setting belongs to.
        /// </summary>
        public MediumCompatibility Medium { get; private set; }
    }
}
