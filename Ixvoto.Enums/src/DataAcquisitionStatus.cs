namespace Ixvoto.Enums
{
	/// <summary>
	/// Values are implicit from zero, so a default instance is None.
	/// </summary>
	public enum DataAcquisitionStatus
	{
		None,
		Running,
		NotRunning,
		Errors,
		NotComputable,
		Unknown = None,
		Undetermined = None,
		NotAcquisition = NotRunning,
		Stopped = NotRunning,
		Resume = Running,
		Exceptional = NotComputable,
		Catastrophic = Errors,
		// Names the network discovery and naming pages use.
		Off = NotRunning,
		Stop = NotRunning,
		StartedWhileNotStopped = Running,
		// Names the service (039/041/042) uses.
		Activated = Running,
		Deactivated = NotRunning,
		// A plant with no device to acquire: a state of its own, which the login lets through.
		AcquisitionDisabled = 5,
		AcquisitionWithError = Errors,
		DATA_LOST = NotComputable,
		// Names the web pages use.
		Enabled = Running,
		Operating = Running,
		NotOperating = NotRunning,
		STOPPED = NotRunning,
		Started = Running,
		Run = Running
	}
}
