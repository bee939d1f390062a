using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Storage behind <see cref="GenericSettings"/>: settings are kept as key and serialized text.
    /// </summary>
    public interface IGenericSettingsPersister
    {
        /// <summary>
        /// Returns the stored text of the key, or null when the store does not hold it.
        /// </summary>
        string GetGenericSetting(string key);

        void SaveGenericSetting(string key, object value);

        /// <summary>
        /// Drops any cached values, so the next reads come from the store.
        /// </summary>
        void Reload();

        IDictionary<string, string> GetAllGenericSettings();
    }
}
