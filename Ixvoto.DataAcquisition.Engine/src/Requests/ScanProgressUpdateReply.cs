using System;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
	/// <summary>
	/// The Scan Progess Update Request.
	/// Even though there is no specific "update" object passed, the information needed is the
	/// network parent in order to know which network-based scan progresses are to be updated
	/// when the time comes
	/// </summary>
	public class ScanProgressUpdateReply : DamReply
	{
		/// <summary>
		/// The reply carries only the parent network interface, because the update is applied to
		/// all device progresses on that interface.
		/// </summary>
		public ScanProgressUpdateReply (NetworkInterface parentNetworkInterface)
			: base (parentNetworkInterface)
		{
			// Setting this base-class flag as "false" is really redundant; obviously having this 
			// "Scan Progress Update Request" object handy and giving it back indicates completion
			// at some point and it is this completion that triggers the update of the reply,
			// which is not to be confused with the "DeviceReply"
			IsExecutionComplete = false;
		}
		
		/// <summary>
		/// Applying the reply refreshes every device progress of the parent interface, not just one
		/// scan.
		/// </summary>
		public override void Apply ()
		{
			ParentNetworkInterface.UpdateDeviceProgresses ();
		}
	}
}
