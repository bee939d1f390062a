namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// Persistent part of a group permission entry: the permission it stands for.
	/// </summary>
	public abstract class GroupPermissionDictionaryBase
	{
		/// <summary>
		/// The permission id (a PermissionType value).
		/// </summary>
		public virtual int Id { get; set; }
	}
}
