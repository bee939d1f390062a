using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
    /// <summary>
    /// The reply of a remote command that could not be run, with the messages telling why.
    /// </summary>
    [Serializable]
    [ArchiveType(50002)]
    public class RCFailure
    {
        private const uint MESSAGES_PID = 1;

        public RCFailure(params string[] messages)
        {
            Messages = messages;
        }

        [ArchiveProperty(MESSAGES_PID)]
        public string[] Messages { get; set; }

        public override string ToString()
        {
            return Messages == null ? string.Empty : string.Join(Environment.NewLine, Messages);
        }
    }
}
