using System;
using System.Collections.Generic;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Queue order of tasks: as-soon-as-possible tasks first, then by next execution (tasks with
	/// none last), then by priority, lower values first.
	/// </summary>
	public sealed class ScheduledTaskComparer : IComparer<IScheduledTask>
	{
		public static readonly ScheduledTaskComparer Instance = new ScheduledTaskComparer();

		private ScheduledTaskComparer()
		{
		}

		public int Compare(IScheduledTask x, IScheduledTask y)
		{
			if (ReferenceEquals(x, y)) return 0;
			if (x == null) return 1;
			if (y == null) return -1;

			int result = y.IsAsSoonAsPossible.CompareTo(x.IsAsSoonAsPossible);
			if (result != 0) return result;

			DateTime? a = x.NextExecution;
			DateTime? b = y.NextExecution;
			if (a != b)
			{
				if (!a.HasValue) return 1;
				if (!b.HasValue) return -1;
				return a.Value.CompareTo(b.Value);
			}
			return x.Priority.CompareTo(y.Priority);
		}
	}
}
