using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Raw access coordinates that read: the request pattern is sent as is and the data is taken
    /// from the reply.
    /// </summary>
    [Serializable]
    [ArchiveType(15219)]
    public class RpnOperatorRawReadAccessCoordinates : RpnOperatorRawAccessCoordinates
    {
        public RpnOperatorRawReadAccessCoordinates() : base() { }

        protected override VirtualMemoryAddress GetNewVirtualMemoryAddress(NetworkProtocol protocol,
                                        CustomPattern sendingPattern, CustomPattern receivingPattern)
        {
            return new ReadOnlyVirtualMemoryAddress(protocol, sendingPattern,
                    receivingPattern.GetValidationPattern(), receivingPattern.GetDataPattern());
        }
    }
}
