namespace Ixvoto.Renvora.Presentation.Common
{
    /// <summary>
    /// Families of the Renvora dictionary labels, valued as the dictionary module
    /// (ModulesStrings.IDModule) that holds them: the task parameters are the web pages' labels
    /// (module 1), the days of the week the common words (module 0).
    /// </summary>
    public enum RenvoraObjectFamilyEnumeratedType
    {
        TLogicalWeek = 0,
        TTaskParameter = 1
    }
}
