namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Dictionary modules (ModulesStrings.IDModule) the business messages are read from.
    /// </summary>
    public enum ModuleConstants
    {
        Renvora = 1,
        BusinessCommon = 10
    }
}
