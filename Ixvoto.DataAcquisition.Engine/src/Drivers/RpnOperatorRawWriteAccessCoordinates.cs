/*
 * A raw-access coordinates operator, archived under type code 15220, that builds write-only
 * virtual memory addresses. The request and its data come from the sending pattern, and only the
 * validation pattern comes from the receiving one.
 */
using System;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(15220)]
    public class RpnOperatorRawWriteAccessCoordinates : RpnOperatorRawAccessCoordinates
    {
        public RpnOperatorRawWriteAccessCoordinates() : base() { }

        protected override VirtualMemoryAddress GetNewVirtualMemoryAddress(NetworkProtocol protocol,
                                        CustomPattern sendingPattern, CustomPattern receivingPattern)
        {
            // receivingPattern must not be null here, because its validation pattern is read.
            return new WriteOnlyVirtualMemoryAddress(protocol, sendingPattern,
                    receivingPattern.GetValidationPattern(), sendingPattern.GetDataPattern());
        }
    }
}
