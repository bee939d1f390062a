using System.Collections.Generic;

namespace Ixvoto.Presentation.Web.UC
{
    public class NetworksGridLevel
    {
        private Level _level;
        private Dictionary<string, NetworksGridColumn> _columnsDictionary;
        private bool _visible;

        public NetworksGridLevel(Level level)
        {
            _level = level;
            // Keys use the default string comparer, so they are case-sensitive and adding a
            // duplicate throws.
            _columnsDictionary = new Dictionary<string, NetworksGridColumn>();
            // A new level is shown until Visible is cleared.
            _visible = true;
        }


        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public Level Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Gets or sets the columns dictionary.
        /// </summary>
        /// <value>The columns dictionary.</value>
        public Dictionary<string, NetworksGridColumn> ColumnsDictionary
        {
            get { return _columnsDictionary; }
            // No copy or null check is made, so the level holds the caller's dictionary itself,
            // null included.
            set { _columnsDictionary = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

    }
}
