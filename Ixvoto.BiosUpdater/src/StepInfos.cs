using System;

namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// What an execution step asks the UI to update; the flags can be combined in one event
	/// </summary>
	[Flags]
	public enum StepInfos {
		UpdateActivity = 1,
		UpdateDetail = 2,
		UpdateProgress = 4,
		SetProgressMax = 8
	}

}
