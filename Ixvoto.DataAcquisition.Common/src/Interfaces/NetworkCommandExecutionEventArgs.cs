using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// EventsArgs class for notifying command execution. Used as event data.
    /// </summary>
    public class NetworkCommandExecutionEventArgs : EventArgs
    {
        private int _opId;
        private bool _hasErrors;

        /// <summary>
        /// Both values are fixed here; the properties have no setters.
        /// </summary>
        public NetworkCommandExecutionEventArgs(int opId, bool hasErrors)
        {
            _opId = opId;
            _hasErrors = hasErrors;
        }

        public int OperationId { get { return _opId; } }
        public bool HasErrors { get { return _hasErrors; } }
    }
}
