namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// Codes of the resources as the DAM wrapper stores them: the resource type (DAMWrapper's
	/// PhysicalResourceType, where the alarm resources are the events) and the number of decimals
	/// of a value (the resolution DAM reports).
	/// </summary>
	public static class AppEnums
	{
		public enum ResourceType
		{
			Undefined = 0,
			AnalogInput = 1,
			DigitalInput = 2,
			State = 3,
			Event = 4
		}

		public enum ResourceResolution
		{
			Integer = 0,
			OneDecimal = 1,
			TwoDecimal = 2,
			ThreeDecimal = 3
		}
	}
}
