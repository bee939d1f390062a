namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// General information about the plant.
    /// </summary>
    public class PlantInformation
    {
    }
}
