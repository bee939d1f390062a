using System.Collections.Generic;

namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// A category of the permission dictionary, with its entries.
	/// </summary>
	public class GroupPermissionCategory
	{
		private IList<GroupPermissionDictionary> _permissionsDictionary = new List<GroupPermissionDictionary>();

		public virtual int Id { get; set; }

		public virtual IList<GroupPermissionDictionary> PermissionsDictionary
		{
			get { return _permissionsDictionary; }
			set { _permissionsDictionary = value; }
		}
	}
}
