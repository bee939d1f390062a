namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Information about the client (browser or program) that uses the service.
    /// </summary>
    public class ClientInfoDTO
    {
        /// <summary>
        /// The language the client shows its texts in.
        /// </summary>
        public int LanguageClientId { get; set; }
    }
}
