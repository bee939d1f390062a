/*
 * Wraps outgoing data in a module transfer request with code 0x60 and unwraps replies with code
 * 0x61. The request's three parameter bytes come from a shared arguments object that ChangeTimeout
 * can alter between sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public class SmartModuleTransferCommand : MicronetCommand
    {
        protected MicronetTransferCommandArgsExtended _commandArgsExtended;
  
        public SmartModuleTransferCommand(
            NetworkCoordinates networkCoordinates,
            MicronetTransferCommandArgsExtended commandArgsExtended) :
            base(networkCoordinates)
        {
            _commandArgsExtended = commandArgsExtended;
        }

        /// <summary>
        /// Changes the shared arguments object, so the next GetCommandData call sends the new
        /// timeout.
        /// </summary>
        public void ChangeTimeout(uint newTimeout)
        {
            _commandArgsExtended.ModuleTimeoutToBus = newTimeout;
        }

        protected override byte GetRequestCommandCode()
        {
            return (byte)0x60;
        }

        /// <summary>
        /// Sends three parameter bytes ahead of the payload. The first is the mode byte plus the
        /// stop-bit value, and the second is the protocol value plus the CRC-check value. The sums
        /// are plain additions of the enum values.
        /// </summary>
        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            List<byte> parameters = new List<byte>();
            byte modeByte = _commandArgsExtended.ModeByte();

            modeByte = (byte)(modeByte + (byte)_commandArgsExtended.NumberOfStopBits);
            parameters.Add(modeByte);
            byte protocolByte = (byte)_commandArgsExtended.Protocol;
            protocolByte = (byte)(protocolByte + (byte)_commandArgsExtended.EnableCrcCheck);
            parameters.Add(protocolByte);
            // Only the low byte is sent; values from CodeTimeoutValue (0 to 255) fit in full.
            byte smiTimeout = (byte)_commandArgsExtended.ModuleTimeoutToBus;
            parameters.Add(smiTimeout);
            //Concatenate datas.
            byte[] parametersBytes = parameters.ToArray();
            byte[] retVal = new byte[parametersBytes.Length + outgoingDatas.Length];
            Array.Copy(parametersBytes, retVal, parametersBytes.Length);
            Array.Copy(outgoingDatas, 0, retVal, parametersBytes.Length, outgoingDatas.Length);
            return retVal;
        }

        protected override byte[] GetReplyCommandCode()
        {
            return new byte[] { 0x61 };
        }

        /// <summary>
        /// Drops five leading bytes and two trailing bytes. A 12-byte reply gives the 5 bytes at
        /// indices 5 to 9. Exactly 7 bytes give an empty array, and fewer than 7 give null.
        /// </summary>
        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            //Last two are for CRC.
            int incomingBytesLength = incomingBytes.Length - 7;
            if (incomingBytesLength < 0)
                return null;

            byte[] retVal = new byte[incomingBytesLength];
            Array.Copy(incomingBytes, 5, retVal, 0, incomingBytesLength);
            return retVal;
        }

        /// <summary>
        /// Accepts any codec as the same command type.
        /// </summary>
        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            return true;
        }

    }
}
