using System;
using BinaryConversion;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// One exchange on the field bus: the bytes to send, the reply, the time-out that bounds the
    /// wait and the retries left, and how the bus routes it.
    /// </summary>
    public class FieldBusAccess
    {
        private FieldBusAccessStatus _status;
        private TimeOut _timeOut;

        public FieldBusAccess()
        {
            _status = new FieldBusAccessStatus(ValueStage.Idle);
            _timeOut = new TimeOut();
        }

        #region Properties
        public byte[] SentBytes { get; set; }

        /// <summary>
        /// Null until a reply arrives.
        /// </summary>
        public byte[] ReceivedBytes { get; set; }

        public FieldBusAccessStatus Status
        {
            get { return _status; }
            set
            {
                // A new status object keeps the retries left.
                if (!ReferenceEquals(value, null) && !ReferenceEquals(_status, null) && !ReferenceEquals(value, _status))
                {
                    value.RetryToGo = _status.RetryToGo;
                }
                _status = value;
            }
        }

        public TimeOut TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        /// <summary>
        /// How many more times the access is sent after a time-out.
        /// </summary>
        public uint RetryToGo
        {
            get { return _status.RetryToGo; }
            set { _status.RetryToGo = value; }
        }

        /// <summary>
        /// Set by a bus that tells replies apart by a sequence number.
        /// </summary>
        public ushort SequenceNumber { get; set; }

        /// <summary>
        /// Text naming the access in the logs.
        /// </summary>
        public string IdentificationString { get; set; }

        public RoutingProtocol RoutingProtocol { get; set; }

        public SerialPortSettings SerialSettings { get; set; }
        #endregion

        /// <summary>
        /// A sent access whose time-out has elapsed without a reply moves on: to Paused when it
        /// has retries left, to Stopped otherwise.
        /// </summary>
        public void ManageTimeouts()
        {
            if (_status.State == ValueStage.Started && _timeOut.IsElapsed())
            {
                _status = _status.Advanced;
            }
        }
    }
}
