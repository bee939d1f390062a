namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// General information about the plant.
    /// </summary>
    public class PlantInformation
    {
        public string DbVersion { get; set; }

        public string PlantNotes { get; set; }

        public int NetworksDeviceCount { get; set; }
    }
}
