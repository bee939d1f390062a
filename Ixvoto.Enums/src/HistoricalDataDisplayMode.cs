namespace Ixvoto.Enums
{
	/// <summary>
	/// None is zero, so an uninitialized mode reads as None.
	/// </summary>
	public enum HistoricalDataDisplayMode
	{
		None,
		Table,
		Chart,
		// Name the web main frame resets the mode to: the values table.
		ShowValues = Table
	}
}
