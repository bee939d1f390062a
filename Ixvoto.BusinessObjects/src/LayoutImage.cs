namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// An image used by the layout pages.
    /// </summary>
    public class LayoutImage
    {
        public virtual int Id { get; set; }

        public virtual short ImageStatus { get; set; }

        public virtual byte[] ImageBmp { get; set; }

        public virtual string ImageName { get; set; }
    }
}
