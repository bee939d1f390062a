namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Write side of a data value; ICommandArgumentCollection.SetValue rejects one whose type does
    /// not match the argument.
    /// </summary>
    public interface IWritableDataValue : IDataValueCore
    {
        /// <summary>
        /// Helper to set the Value of the datavalue.
        /// assumes that the value is correct, since it will be clamped on the DataValue level.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        void SetValue<T>(T newValue);

        /// <summary>
        /// Helper to set the Value of the datavalue.
        /// assumes that the value is correct, since it will be clamped on the DataValue level.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        void SetValue(object newValue);
    }
}
