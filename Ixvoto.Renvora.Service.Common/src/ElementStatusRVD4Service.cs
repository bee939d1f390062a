using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// State of one mask element at a poll: a led state with the image to show, or a text; the lower-case names are the ones the RVD page reads.
    /// </summary>
    [Serializable]
    public class ElementStatusRVD4Service
    {
        public int id { get; set; }
        public LedStatusRVD4Service led { get; set; }
        public string imageUrl { get; set; }
        public string text { get; set; }
    }
}
