using System;

namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// A setting whose value is an object with a text form of its own (Serializer/Deserialize
    /// pair), such as an archive or field-bus policy.
    /// </summary>
    public class ChangelingGenericSetting<T> : GenericSetting<T>
    {
        public ChangelingGenericSetting(string key, T defaultValue, Func<string, T> deserializer) : base(key, defaultValue, deserializer)
        {
        }
    }
}
