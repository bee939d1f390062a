using System.Collections.Generic;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// A permission category as the account settings page lists it, with the permissions it shows.
    /// </summary>
    public class PermissionCategoryDTO
    {
        private int _id;
        private string _description = string.Empty;
        private IList<PermissionDTO> _permissionsDictionary = new List<PermissionDTO>();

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

        public IList<PermissionDTO> PermissionsDictionary
        {
            get { return _permissionsDictionary; }
        }
    }
}
