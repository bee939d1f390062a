namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// One permission as the account settings page lists it: its id and localized description.
    /// </summary>
    public class PermissionDTO
    {
        private int _id;
        private string _description = string.Empty;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
