using System;
using Ixvoto.Common;
using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects.Authentication
{
	/// <summary>
	/// Provides a high-level abstraction of a user seen by the UI.
	/// </summary>
	/// <remarks>We are talking about the <b>user</b>, not the user <b>account</b>.</remarks>
	public interface IUser
	{
		/// <summary>
		/// Raised when the user has been forced to logout by the system in runtime.
		/// </summary>
		event EventHandler<EventArgs<IActor>> ForcedToLogout;

		/// <summary>
		/// Gets the user name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the user's group name.
		/// </summary>
		/// <value>The user's group name.</value>
		string UserGroupName { get; }

		/// <summary>
		/// Gets the default page.
		/// </summary>
		/// <value>The default page.</value>
		int DefaultPage { get; }

		/// <summary>
		/// Gets or sets the historical data display mode.
		/// </summary>
		/// <value>The historical data display mode.</value>
		[Legacy]
		HistoricalDataDisplayMode HistoricalDataDisplayMode { get; set; }

		/// <summary>
		/// Gets or sets the historical data step.
		/// </summary>
		/// <value>The historical data step.</value>
		[Legacy]
		short HistoricalDataStep { get; set; }

		/// <summary>
		/// Performs the logout.
		/// </summary>
		void Logout();
	}
}
