using System;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// One identification command sent to the device being detected; rules of several drivers
    /// asking the same command share it.
    /// </summary>
    public class DetectionAccess
    {
        public DetectionAccess(CommandCodec command, FieldBusAccess fieldBusAccess)
        {
            Command = command;
            FieldBusAccess = fieldBusAccess;
        }

        public CommandCodec Command { get; private set; }

        public FieldBusAccess FieldBusAccess { get; private set; }

        /// <summary>
        /// True for an access the detection request puts on the bus when it starts.
        /// </summary>
        public bool IsExecutionRequested { get; set; }

        /// <summary>
        /// True once the bus is done with the access, answered or not.
        /// </summary>
        public bool IsOver
        {
            get { return FieldBusAccess.Status.IsReceivingProcessEnded(); }
        }

        /// <summary>
        /// The identification data of the reply; null while there is none.
        /// </summary>
        public byte[] DecodedReply { get; private set; }

        internal void Evaluate()
        {
            if (DecodedReply == null && IsOver && FieldBusAccess.ReceivedBytes != null)
            {
                DecodedReply = Command.DecodeReply(FieldBusAccess.ReceivedBytes);
            }
        }
    }
}
