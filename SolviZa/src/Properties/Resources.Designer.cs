namespace AboutBox.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        /// <summary>
        /// The resource manager of this class, created on first use.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("AboutBox.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Software image of the General page.
        /// </summary>
        internal static global::System.Drawing.Bitmap icon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon"); }
        }

        /// <summary>
        /// Vendor logo above the pages.
        /// </summary>
        internal static global::System.Drawing.Bitmap logoaboutbox
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logoaboutbox"); }
        }
    }
}
