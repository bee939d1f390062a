namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A user account, as shown on the accounts pages.
    /// </summary>
    public class UserDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Password { get; set; }

        public bool IsActive { get; set; }

        public bool IsAdministrator { get; set; }

        /// <summary>
        /// The user's start page (a StartPageType value).
        /// </summary>
        public int Category { get; set; }

        public GroupDTO Group { get; set; }
    }
}
