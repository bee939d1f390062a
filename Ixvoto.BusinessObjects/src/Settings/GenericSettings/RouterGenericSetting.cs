using System;

namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// A setting of the message router (e-mail, SMS and phone media).
    /// </summary>
    public class RouterGenericSetting<T> : GenericSetting<T>
    {
        public RouterGenericSetting(string key, T defaultValue, Func<string, T> deserializer) : base(key, defaultValue, deserializer)
        {
        }
    }
}
