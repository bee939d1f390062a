namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Heading data of a layout page: what the layout list shows.
    /// </summary>
    public class LayoutPageHeader
    {
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// "width x height" of the page.
        /// </summary>
        public string Resolution { get; set; }

        /// <summary>
        /// RGB colour of the page's background.
        /// </summary>
        public int BackColor { get; set; }
    }
}
