namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A network as the command pages select it.
    /// </summary>
    public class NetworkDTO
    {
    }
}
