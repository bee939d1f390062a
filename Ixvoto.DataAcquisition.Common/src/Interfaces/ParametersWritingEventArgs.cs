using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Class inheriting from EventArgs passed as an argument
    /// when parameters have been written
    /// </summary>
    public class ParametersWritingEventArgs : EventArgs
    {
        #region Private attributes

        /// <summary>
        /// The operations status container
        /// </summary>
        private IDictionary<uint, bool> _writingOperationsStatus;

        /// <summary>
        /// The operation id
        /// </summary>
        private int _opId;

        #endregion Private attributes

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParametersWritingEventArgs"/> class.
        /// </summary>
        /// <param name="opId">The op id.</param>
        /// <param name="writingOperationsStatus">The writing operations status.</param>
        public ParametersWritingEventArgs(int opId, IDictionary<uint, bool> writingOperationsStatus)
        {
            // The dictionary is kept by reference, not copied, so later changes by the caller show
            // through WritingOperationsStatus.
            _writingOperationsStatus = writingOperationsStatus;
            _opId = opId;
        }

        #endregion Constructor

        #region Public attributes

        /// <summary>
        /// Gets the status of the writing operations.
        /// </summary>
        /// <value>The status of the writing operations.</value>
        public IDictionary<uint, bool> WritingOperationsStatus
        {
            // Returns the same mutable dictionary to every handler, so one handler's changes are
            // visible to the next.
            get { return _writingOperationsStatus; }
        }

        /// <summary>
        /// Gets the operation id.
        /// </summary>
        /// <value>The operation id.</value>
        public int OpId
        {
            get { return _opId ; }
        }

        #endregion Public attributes
    }
}
