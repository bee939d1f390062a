namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// Handler of the Ewcm9000.ExecutionStep event
	/// </summary>
	public delegate void ExecutionStepHandler(object sender, ExecutionStepEventArgs e);

}
