/*
 * Event data for a parameter read: an operation id, the values read keyed by uint, and the uint
 * indexes that failed.
 */
using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    public class ParametersReadingEventArgs : EventArgs
    {
        private int _opId;
        private IDictionary<uint, IDataValue> _retrievedParametersValues;
        private IList<uint> _errorsIndexes;

        /// <summary>
        /// Both collections are stored by reference as passed, with no copy or null check, so later
        /// changes the caller makes to them are visible to event handlers.
        /// </summary>
        public ParametersReadingEventArgs(int opId, IDictionary<uint, IDataValue> retrievedParametersValues, IList<uint> errorsIndexes)
        {
            _errorsIndexes = errorsIndexes;
            _retrievedParametersValues = retrievedParametersValues;
            _opId = opId;
        }

        public int OpId { get { return _opId; } }
        public IDictionary<uint, IDataValue> RetrievedParametersValues { get { return _retrievedParametersValues; } }
        public IList<uint> ErrorsIndexes { get { return _errorsIndexes; } }
    }
}
