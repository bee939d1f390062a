namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents an alarm that can be associated with an alarm class.
    /// </summary>
    public interface IAvailableAlarm
    {
        /// <summary>
        ///  When ID is defined (the current object is referred to a row), identifies the record.
        ///  Otherwise it identifies with the Alarm number.   
        /// </summary>
        int ID { get; }

        /// <summary>
        ///  When ID is defined (the current object is referred to a record), this is a copy of Alarm.Description
        ///  Otherwise it is the Alarm description.
        /// </summary>
        string Description { get; }
    }
}
