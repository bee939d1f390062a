namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// A setting holding a culture code, e.g. "en-GB".
    /// </summary>
    public class LanguageGenericSetting : GenericSetting<string>
    {
        public LanguageGenericSetting(string key, string defaultCultureCode) : base(key, defaultCultureCode, Ixvoto.Common.FromString.String)
        {
        }
    }
}
