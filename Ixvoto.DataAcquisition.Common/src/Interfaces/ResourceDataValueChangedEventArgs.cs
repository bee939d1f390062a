using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class inheriting from EventArgs passed as an argument
    /// when a resource data value has changed
    /// </summary>
    public class ResourceDataValueChangedEventArgs : EventArgs
    {
        #region Private attributes

        /// <summary>
        /// Set only by the constructor, so every handler of one event sees the same pair of values.
        /// </summary>
        private IResourceDataValue _resourceDataValue;
        private IReadableDataValue _oldDataValue;

        #endregion Private attributes

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDataValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="resourceDataValue">The resource data value.</param>
        /// <param name="oldDataValue">The old data value.</param>
        public ResourceDataValueChangedEventArgs(IResourceDataValue resourceDataValue, IReadableDataValue oldDataValue)
        {
            // Both arguments are stored as given; null is not rejected.
            this.ResourceDataValue = resourceDataValue;
            this.OldDataValue = oldDataValue;
        }

        #endregion Constructor

        #region Public attributes

        /// <summary>
        /// Gets the Resource data value.
        /// </summary>
        /// <value>The Resource data value.</value>
        public IResourceDataValue ResourceDataValue
        {
            get
            {
                return _resourceDataValue;
            }
            // A private setter keeps the args fixed once raised; handlers can read the new and old
            // values but not replace them.
            private set
            {
                _resourceDataValue = value; 
            }
        }

        /// <summary>
        /// Gets the old DataValue.
        /// </summary>
        /// <value>The Data Value.</value>
        public IReadableDataValue OldDataValue
        {
            get
            {
                return _oldDataValue;
            }
            private set
            {
                _oldDataValue = value;
            }
        }

        #endregion Public attributes
    }
}
