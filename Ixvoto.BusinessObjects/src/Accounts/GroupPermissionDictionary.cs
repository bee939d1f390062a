using System;
using Ixvoto.BusinessObjects.Accounts;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Trace;

namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// This class contains the user group permission for each Functionality and for each Enumerated Action in that Functionality.
	/// </summary>
	public class GroupPermissionDictionary : GroupPermissionDictionaryBase
	{

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupPermissionDictionary"/> class.
		/// </summary>
		public GroupPermissionDictionary() 
		{
		}
		#endregion
	}
}
