namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// One entry of the command lists: its display text and its code string ("command-value").
    /// An extended command also carries the id of the extended command the devices report.
    /// </summary>
    public class SimpleOrExtendedCommand
    {
        #region Private Fields
        private readonly string _description;
        private readonly string _key;
        private readonly int _id;
        private readonly bool _isExtended;
        #endregion

        #region Constructors

        public SimpleOrExtendedCommand(string description, string key)
        {
            _description = description;
            _key = key;
            _id = -1;
            _isExtended = false;
        }

        public SimpleOrExtendedCommand(string description, int id, string key)
        {
            _description = description;
            _key = key;
            _id = id;
            _isExtended = true;
        }

        #endregion

        #region Public Properties

        public string Description
        {
            get { return _description; }
        }

        public string Key
        {
            get { return _key; }
        }

        public int Id
        {
            get { return _id; }
        }

        public bool IsExtended
        {
            get { return _isExtended; }
        }

        #endregion
    }
}
