namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Dictionary modules of the service messages. The program keeps all its texts in module 1
    /// (DictionaryModuleType.Renvora), so every area is that module.
    /// </summary>
    public enum TranslationValueAreas
    {
        RenvoraDictionary = 1,
        CommonDictionary = 1,
        TbFunctionalitiesDictionary = 1
    }
}
