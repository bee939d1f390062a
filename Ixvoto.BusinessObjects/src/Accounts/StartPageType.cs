namespace Ixvoto.BusinessObjects.Accounts
{
	/// <summary>
	/// An enumerated type representing all the available pages.
	/// Pages with id greater or equal than 1000 are reserved for LayoutSetups
	/// </summary>
	public enum StartPageType
	{
		/// <summary>
		/// No page selected
		/// </summary>
		None = 0,
        /// <summary>
        /// Real Time Alarms Page.
        /// </summary>
		RealTimeAlarms,
        /// <summary>
        /// Data Real Time Page.
        /// </summary>
        DataRealTimeTable,
		/// <summary>
		/// LayoutSetups page id are sequentially numbered, minimum value is 1000
		/// </summary>
		Layout = 1000
	}
}
