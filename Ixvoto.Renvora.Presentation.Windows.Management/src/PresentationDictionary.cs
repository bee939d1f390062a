namespace Ixvoto.Renvora.Presentation.Common
{
    /// <summary>
    /// Labels of the Renvora shell module (ModuleCodes.RENVORA_SHELL) asked by the management
    /// pages. The import question follows the import caption, label 1261.
    /// </summary>
    public enum PresentationDictionary
    {
        CONFIRMATION_IMPORT_STATUS_AND_ALARM = 1262
    }
}
