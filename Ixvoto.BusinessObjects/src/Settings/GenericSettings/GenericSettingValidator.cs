namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// Checks a value proposed for a setting: returns null when it is acceptable, else the
    /// message, in the given culture, that tells why it is not.
    /// </summary>
    public delegate string GenericSettingValidator<T>(T value, string cultureCode);
}
