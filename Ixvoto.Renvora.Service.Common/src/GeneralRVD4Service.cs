using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// Image, position and times of a mask, as the RVD page draws it.
    /// </summary>
    [Serializable]
    public class GeneralRVD4Service
    {
        public string imageUrl { get; set; }
        public string emptyImageUrl { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int originX { get; set; }
        public int originY { get; set; }
        public int blinkTime { get; set; }
        public int keyPressTime { get; set; }
    }
}
