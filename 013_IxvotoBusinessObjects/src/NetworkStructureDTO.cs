namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The plant's networks with their devices, as the command pages show them.
    /// </summary>
    public class NetworkStructureDTO
    {
    }
}
