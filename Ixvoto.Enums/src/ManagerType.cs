namespace Ixvoto.Enums
{
	/// <summary>
	/// None is zero; the proxy kinds are implicitly numbered 1 and 2.
	/// </summary>
	public enum ManagerType
	{
		None,
		RenvoraProxy,
		CompactProxy,

		// The managers' switches spell the same three cases in several ways.
		Null = None,
		Undefined = None,
		none = None,
		Renvora = RenvoraProxy,
		Renvoraion = RenvoraProxy,
		renvora = RenvoraProxy,
		Compact = CompactProxy,
		compactSupervisor = CompactProxy,

		// The kinds the callers of this program set: all of them get the Renvora proxy.
		WEB = RenvoraProxy,
		Local = RenvoraProxy,
		Gui = RenvoraProxy,
		Remote = RenvoraProxy,
		WAW = RenvoraProxy,
		Persistence = RenvoraProxy,
		Business = RenvoraProxy,
		BusinessObject = RenvoraProxy,
		ServiceManager = RenvoraProxy,
		Wholesale = RenvoraProxy,
		AgentDB = RenvoraProxy,

		// Kinds the callers only compare with, naming other editions of the product; none of them
		// is this program's, so they never equal a kind it sets.
		Viewer = CompactProxy,
		Server = CompactProxy,
		DataAcquisition = CompactProxy,
		OPC = CompactProxy,
		SVC = CompactProxy,
		RTUManager = CompactProxy,
		SYS_SPVLAN_CLIENTSERVER = CompactProxy,
		Scheduler2000 = CompactProxy,
	}
}
