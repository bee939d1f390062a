using System.Collections.Generic;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A user group with its users, as shown on the accounts pages.
    /// </summary>
    public class GroupDTO
    {
        private readonly IList<UserDTO> _users = new List<UserDTO>();

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public IList<UserDTO> Users { get { return _users; } }
    }
}
