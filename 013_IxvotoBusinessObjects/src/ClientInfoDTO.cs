namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Information about the client (browser or program) that uses the service.
    /// </summary>
    public class ClientInfoDTO
    {
    }
}
