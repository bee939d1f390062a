namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// Whether a group has one permission of the permission dictionary.
	/// </summary>
	public class GroupPermission
	{
		public virtual int Id { get; set; }

		public virtual Group Group { get; set; }

		public virtual GroupPermissionDictionary PermissionDictionary { get; set; }

		public virtual bool IsEnabled { get; set; }
	}
}
