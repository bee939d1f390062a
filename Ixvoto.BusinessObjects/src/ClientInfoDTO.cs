namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Information about the client (browser or program) that uses the service.
    /// </summary>
    public class ClientInfoDTO
    {
        public ClientInfoDTO()
        {
        }

        /// <summary>
        /// A web client is known by its session id.
        /// </summary>
        public ClientInfoDTO(string sessionClientId)
        {
            SessionClientId = sessionClientId;
        }

        /// <summary>
        /// The id the client is known by (the web session id).
        /// </summary>
        public string SessionClientId { get; set; }

        /// <summary>
        /// The language the client shows its texts in.
        /// </summary>
        public int LanguageClientId { get; set; }
    }
}
