namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a digital output associated with an alarm class.
    /// </summary>
    public interface IAlarmClassDigitalOutput
    {
        /// <summary>
        ///  When ID is defined (the current object is referred to a row), identifies the record.
        ///  Otherwise it identifies with the digital output ID.   
        /// </summary>
        string ID { get; }

        /// <summary>
        ///  When ID is defined (the current object is referred to a record), this is a copy of DigitalOutput.Description
        ///  Otherwise it is the digital output description.
        /// </summary>
        string Description { get; }
    }
}
