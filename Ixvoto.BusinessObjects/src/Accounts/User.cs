namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// A user account, stored with its group.
	/// </summary>
	public class User
	{
		public virtual int Id { get; set; }

		public virtual string Name { get; set; }

		public virtual string Password { get; set; }

		public virtual string Description { get; set; }

		public virtual bool IsActive { get; set; }

		/// <summary>
		/// The user's start page (a StartPageType value).
		/// </summary>
		public virtual int Category { get; set; }

		public virtual Group Group { get; set; }
	}
}
