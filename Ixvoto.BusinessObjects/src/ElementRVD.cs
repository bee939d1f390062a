namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An element or key of an RVD mask. Read with the mask it carries its kind, place, images
    /// and the function code a key sends (capitalised names, as the mask file has them); read
    /// with the state of the mask it carries the element's id, led state, image and text.
    /// </summary>
    public class ElementRVD
    {
        public string Kind { get; set; }
        public int Id { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int FunctionCode { get; set; }
        public string OnImage { get; set; }
        public string OffImage { get; set; }

        public int id { get; set; }
        public LedStatusRVD led { get; set; }
        public string imageUrl { get; set; }
        public string text { get; set; }
    }
}
