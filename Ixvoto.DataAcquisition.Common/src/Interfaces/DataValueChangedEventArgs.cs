using System;
using System.Linq;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class inheriting from EventArgs passed as an argument
    /// when a data value has changed
    /// </summary>
    public class DataValueChangedEventArgs : EventArgs
    {
        #region Protected member

        /// <summary>
        /// The readable data value
        /// </summary>
        protected IReadableDataValue _iReadableDataValue;

        #endregion Protected member

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="iReadableDataValue">The readable data value.</param>
        public DataValueChangedEventArgs(IReadableDataValue iReadableDataValue)
        {
            // Stored as given; a null value is not rejected.
            this.IReadableDataValue = iReadableDataValue;
        }

        #endregion Constructor

        #region Public attributes

        /// <summary>
        /// Gets the Readable Data Value.
        /// </summary>
        /// <value>The Readable Data Value.</value>
        public IReadableDataValue IReadableDataValue
        {
            get
            {
                return _iReadableDataValue;
            }
            // Only derived event args can replace the value; through the protected field they can
            // also set it without this setter.
            protected set
            {
                _iReadableDataValue = value; 
            }
        }

        #endregion Public attributes
    }
}
