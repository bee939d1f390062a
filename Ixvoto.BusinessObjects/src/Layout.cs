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

        /// <summary>
        /// The object of the page with this id, or null.
        /// </summary>
        public LayoutObject GetObjectById(int id)
        {
            foreach (LayoutObject layoutObject in Objects)
            {
                if (layoutObject.Id == id)
                {
                    return layoutObject;
                }
            }
            return null;
        }
    }
}
