namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Common base of readable and writable data values, giving their value type without
    /// reflection.
    /// </summary>
    public interface IDataValueCore
    {
        /// <summary>
        /// Gets the type of the <see cref="IDataValueCore"/>. Using reflection over DataValue is slow (it is used slightly everywhere).
        /// </summary>
        /// <value>The type of the peice of memory containing the data.</value>
        Constants.DataValueType DataValueType { get; }
    }
}
