namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// The general part of an RVD mask: its image, where it stands and its timings.
    /// </summary>
    public class GeneralRVD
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
