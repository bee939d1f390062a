namespace Ixvoto.DataAcquisition.Common.Properties
{
    /// <summary>
    /// Localized texts by key. The texts are not held here: a key is given back as it is.
    /// </summary>
    public static class L10N
    {
        public static string ES(string key)
        {
            return key;
        }
    }
}
