namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents an alarm with its notification flags.
    /// </summary>
    public interface ITriggeredAlarm : IAvailableAlarm
    {
		/// <summary>
		/// Flag for select the Begin alarm notification
		/// </summary>
	    bool Begin { get; set; }
	    
		/// <summary>
		/// Flag for select the End alarm notification
		/// </summary>
		bool End { get; set; }
    }
}
