namespace Ixvoto.Enums
{
	public enum ServiceStatus
	{
		/// <summary>
		/// None is zero, so an unset service status reads as None.
		/// </summary>
		None,
		Stopped,
		Started,
		StartedBusy,
		StartedWithErrors,
		Unknown = None,
		NotDetermined = None,
		Running = Started,
		Responding = Started,
		Pending = StartedBusy,
		Stopping = StartedBusy,
		// Names the Renvora Application Service (039) sets while it starts.
		Initializing = StartedBusy,
		InitializationFailed = StartedWithErrors,
		Timeout = StartedWithErrors
	}
}
