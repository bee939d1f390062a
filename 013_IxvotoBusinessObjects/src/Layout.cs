namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A layout page.
    /// </summary>
    public class Layout
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Resolution { get; set; }

        public int BackColor { get; set; }

        /// <summary>
        /// The objects of the page.
        /// </summary>
        public System.Collections.Generic.IList<LayoutObject> Objects { get; set; } = new System.Collections.Generic.List<LayoutObject>();
    }
}
