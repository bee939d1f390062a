namespace Ixvoto.Renvora.Service.Common.RVD
{
    /// <summary>
    /// Folders and urls of the remote visual display, set from the generic settings each time RVD
    /// mode starts and read by the mask parser and the display answer. One instance per process.
    /// </summary>
    public class Settings
    {
        private static readonly Settings _instance = new Settings();

        public static Settings Instance
        {
            get { return _instance; }
        }

        private Settings()
        {
        }

        /// <summary>
        /// Folder that holds the mask folders of the instrument models.
        /// </summary>
        public string RootFolder { get; set; }

        /// <summary>
        /// Url under which the web pages reach RootFolder.
        /// </summary>
        public string ResourceRootUrl { get; set; }

        public string ImagesPath { get; set; }

        public string DisplayElementsPath { get; set; }

        /// <summary>
        /// Image shown where an element has nothing to show.
        /// </summary>
        public string EmptyImagePath { get; set; }
    }
}
