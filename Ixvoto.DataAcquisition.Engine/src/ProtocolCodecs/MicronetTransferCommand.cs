/*
 * Encodes and decodes a Micronet transfer command that wraps caller data in a command frame. The
 * request code and payload layout depend on two constructor choices. Mode arguments select the
 * code whose payload begins with a mode byte. A protocol value selects a layout that forwards
 * every outgoing byte behind a protocol byte; without one, only a slice of the outgoing frame is
 * copied. Replies are accepted only after a CRC check over the whole reply, and are trimmed to
 * their data bytes when a protocol is set.
 */
using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public class MicronetTransferCommand : MicronetCommand
    {
        private const byte kTransferCommandCode = 84;
        private const byte kTransferWithModeCommandCode = 85;

        /// <summary>
        /// Null means a plain transfer with no mode byte in the payload.
        /// </summary>
        protected MicronetTransferCommandArgs _commandArgs;

        /// <summary>
        /// Null selects the layout that copies a slice of the outgoing frame instead of all of it.
        /// </summary>
        protected MicronetTransferCommandProtocol? _protocol;

        public MicronetTransferCommand(MicronetNetworkCoordinates coords, 
                                       MicronetTransferCommandArgs commandArgs,
                                       MicronetTransferCommandProtocol? protocol)
            : base(coords)
        {
            _commandArgs = commandArgs;

            _protocol = protocol;

            EngineLog.AddMessage4Analysis(EngineLogClass.BinarizationStep, 
                string.Format("{0} created, CommandArgs: {1}, Protocol: {2}",
                this, commandArgs == null ? (object)"null" : commandArgs.ModeByte(), protocol));
        }

        /// <summary>
        /// The code depends only on whether mode arguments were given, not on the protocol.
        /// </summary>
        protected override byte GetRequestCommandCode()
        {
            if (_commandArgs == null)
                return kTransferCommandCode;
            else 
                return kTransferWithModeCommandCode;
        }

        protected override byte[] GetReplyCommandCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Builds an optional mode byte, then one header byte, then copied bytes. With a protocol,
        /// the header is the protocol byte followed by every outgoing byte. Without one, the header
        /// is outgoing[1], and copying starts at index 3, leaving out index 0, index 2 and the last
        /// two bytes. For example, a 10-byte input with no mode arguments gives 6 bytes:
        /// outgoing[1], then outgoing[3] to outgoing[7].
        /// </summary>
        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null || outgoingDatas.Length < 4)
            {
                throw new Exception(
                    "Invalid custumer datas are passed to the payload of a Transfer command.");
            }

            int commandPayload_Length;
            int destinationOffset; byte modificationsOnOriginalAddress;

            if (_protocol != null)
            {
                // The +1 makes room for the protocol byte in front of the copied data.
                commandPayload_Length = outgoingDatas.Length + 1;
                destinationOffset = 0;
                modificationsOnOriginalAddress = 0;
            }
            else
            {
                commandPayload_Length = outgoingDatas.Length - 4;
                destinationOffset = 3;
                modificationsOnOriginalAddress = 0x10;
            }

            if (_commandArgs != null)
                commandPayload_Length += 1;

            byte[] payload = new byte[commandPayload_Length];
            int payloadIndex = 0;

            // If ,commandArgs is null, it shows that command, is in the form of 
            // Transfer not TransferNProtocol.
            if (_commandArgs != null)
            {
                byte modeByte = _commandArgs.ModeByte();
                // Without a protocol, bit 0x10 is set in the mode byte.
                modeByte |= modificationsOnOriginalAddress;

                payload[payloadIndex++] =
                    modeByte;
            }

            if (_protocol != null)
            {
                payload[payloadIndex++] =
                    (byte)_protocol;
            }
            else
            {
                payload[payloadIndex++] =
                    outgoingDatas[1];
            }

            int sourceIndex = destinationOffset;

            // Copies until the payload is full, so the payload length alone decides how many
            // source bytes are taken.
            for (; payloadIndex < payload.Length; payloadIndex++, sourceIndex++)
            {
                payload[payloadIndex] =
                    outgoingDatas[sourceIndex];
            }

            EngineLog.AddMessage4Analysis(EngineLogClass.BinarizationStep, 
                "Encoding " + "outgoingDatas = " + (outgoingDatas == null ? "null" :
                    BitConverter.ToString(outgoingDatas) + " and payload = " +
                    BitConverter.ToString(payload)));

            return payload;
        }

        /// <summary>
        /// With a protocol, byte 4 of the reply gives the data length and the data starts at byte
        /// 5. If byte 4 is 3, bytes 5 to 7 are returned, so the reply must hold at least 5 plus
        /// that count. Without a protocol, the reply is returned whole.
        /// </summary>
        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            if (_protocol != null)
            {
                int numberOfBytesToExtract = incomingBytes[4];
                byte[] extractedData = new byte[numberOfBytesToExtract];

                for (int byteIndex = 0; byteIndex < numberOfBytesToExtract; byteIndex++)
                {
                    extractedData[byteIndex] =
                        incomingBytes[byteIndex + 5];
                }

                return extractedData;
            }
            else
                return incomingBytes;
        }

        protected override byte[] SpecializedDecodeReply(byte[] incomingBytes)
        {
            byte[] reply = incomingBytes;

            // A CRC mismatch returns null instead of throwing.
            if (!MicronetHelper.CheckCRC(reply,
                reply.Length))
                return null;


            byte[] data = ExtractData(reply);

            return data;
        }

        /// <summary>
        /// Any codec compares as the same command type.
        /// </summary>
        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            return true;
        }
    }
}
