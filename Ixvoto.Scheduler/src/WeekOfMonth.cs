namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Which occurrence of a weekday in a month: the value is the number of earlier occurrences.
	/// </summary>
	public enum WeekOfMonth
	{
		First = 0,
		Second = 1,
		Third = 2,
		Fourth = 3,
		Last = 4,
	}
}
