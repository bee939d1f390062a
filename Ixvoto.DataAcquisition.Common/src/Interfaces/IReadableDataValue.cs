using System;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Read side of a data value; equality is part of the contract because ValueLookup dictionaries
    /// use these values as keys.
    /// </summary>
    public interface IReadableDataValue : IDataValueCore, IEquatable<IReadableDataValue>
    {
        /// <summary>
        /// Gets the value.
        /// </summary>
        T GetValue<T>();

        /// <summary>
        /// Gets the value.
        /// </summary>
        object GetValue();

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Gets the status of the value.
        /// </summary>
        /// <value>The value status.</value>
        ValueStatus ValueStatus { get; }
    }
}
