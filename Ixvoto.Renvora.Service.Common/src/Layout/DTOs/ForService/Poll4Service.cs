using System;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService
{
    /// <summary>
    /// The value of one layout object at a poll; the lower-case names are the ones the layout page reads.
    /// </summary>
    [Serializable]
    public class Poll4Service
    {
        public int id { get; set; }
        public string value { get; set; }
    }
}
