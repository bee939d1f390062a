namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// One section of the network filter panel. The panel sets the culture code at pre-render and
    /// appends the markup of each visible section; a new section is hidden until the page shows it.
    /// </summary>
    public abstract class NetworkFilterSection
    {
        private string _cultureCode;
        private bool _visible;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkFilterSection"/> class.
        /// </summary>
        /// <param name="cultureCode">The culture code.</param>
        protected NetworkFilterSection(string cultureCode)
        {
            _cultureCode = cultureCode;
        }

        /// <summary>
        /// Gets or sets the culture code the labels are read in.
        /// </summary>
        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the panel shows this section.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Renders the markup of this section.
        /// </summary>
        public abstract string Render();
    }
}
