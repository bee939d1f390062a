namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Identity of one model as it is added to the firmware catalogue (FLX): family, release,
    /// PCH, mod, model name and description.
    /// </summary>
    public class ModelImportExportInfo
    {
        public ushort Family = 0;
        public ushort Release = 0;
        public ushort Pch = 0;
        public ushort Mod = 0;
        public string ModelName = null;
        public string ModelDescription = null;
    }
}
