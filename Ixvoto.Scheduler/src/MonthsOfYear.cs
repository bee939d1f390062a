using System;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// The months a monthly schedulation may run in, one bit each.
	/// </summary>
	[Flags]
	public enum MonthsOfYear
	{
		None = 0,
		January = 1 << 0,
		February = 1 << 1,
		March = 1 << 2,
		April = 1 << 3,
		May = 1 << 4,
		June = 1 << 5,
		July = 1 << 6,
		August = 1 << 7,
		September = 1 << 8,
		October = 1 << 9,
		November = 1 << 10,
		December = 1 << 11,

		ThirtyDaysMonths = April | June | September | November,
		ThirtyOneDaysMonths = January | March | May | July | August | October | December,
		All = February | ThirtyDaysMonths | ThirtyOneDaysMonths,
	}
}
