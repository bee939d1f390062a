using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The identification commands of a detection, one for each kind of command.
    /// </summary>
    public class DetectionAccessCollection : List<DetectionAccess>
    {
        /// <summary>
        /// Identification replies decoded so far.
        /// </summary>
        public int TotalNumberOfIdentificationByteFound { get; private set; }

        /// <summary>
        /// Identification commands the bus is done with.
        /// </summary>
        public int TotalNumberOfIdentificationByteTested { get; private set; }

        /// <summary>
        /// The access already planned for the same kind of command; null when there is none.
        /// </summary>
        public DetectionAccess Find(CommandCodec command)
        {
            foreach (DetectionAccess access in this)
            {
                if (access.Command.IsTheSameCommandType(command))
                {
                    return access;
                }
            }
            return null;
        }

        public void Evaluate()
        {
            int found = 0;
            int tested = 0;
            foreach (DetectionAccess access in this)
            {
                access.Evaluate();
                if (access.IsOver)
                {
                    tested++;
                }
                if (access.DecodedReply != null)
                {
                    found++;
                }
            }
            TotalNumberOfIdentificationByteFound = found;
            TotalNumberOfIdentificationByteTested = tested;
        }
    }
}
