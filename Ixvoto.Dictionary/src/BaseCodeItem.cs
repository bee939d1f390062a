namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Dictionary module ids under the names the web pages use.
    /// </summary>
    public static class BaseCodeItem
    {
        public const int BaseCode_Generic = ModuleIdConstants.Common;
        public const int BaseCode_Web = ModuleIdConstants.WebPresentation;
    }
}
