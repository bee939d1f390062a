using System.Collections.Generic;

namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// A user group: its users and, for each entry of the permission dictionary, whether its users
	/// have that permission.
	/// </summary>
	public class Group
	{
		private IList<User> _users = new List<User>();
		private IList<GroupPermission> _permissions = new List<GroupPermission>();

		public Group()
		{
		}

		/// <summary>
		/// A new group with one permission, not granted, for each dictionary entry.
		/// </summary>
		public Group(string name, string description, bool isActive, IList<GroupPermissionDictionary> permissionDictionary)
		{
			Name = name;
			Description = description;
			IsActive = isActive;
			foreach (GroupPermissionDictionary entry in permissionDictionary)
			{
				_permissions.Add(new GroupPermission { Group = this, PermissionDictionary = entry, IsEnabled = false });
			}
		}

		public virtual int Id { get; set; }

		public virtual string Name { get; set; }

		public virtual string Description { get; set; }

		public virtual bool IsActive { get; set; }

		public virtual IList<User> Users
		{
			get { return _users; }
			set { _users = value; }
		}

		public virtual IList<GroupPermission> Permissions
		{
			get { return _permissions; }
			set { _permissions = value; }
		}
	}
}
