namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// Handler of the SerialCommunication.PortStatusChanged event
	/// </summary>
	public delegate void PortStatusChangedHandler(object sender, PortChangeStatusEventArgs e);

}
