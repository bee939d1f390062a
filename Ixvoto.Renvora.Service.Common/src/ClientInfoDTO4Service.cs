using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// A connected client: its session id (the key it passes on its calls) and its language.
    /// </summary>
    [Serializable]
    public class ClientInfoDTO4Service
    {
        public string SessionClientId { get; set; }
        public int LanguageClientId { get; set; }
    }
}
