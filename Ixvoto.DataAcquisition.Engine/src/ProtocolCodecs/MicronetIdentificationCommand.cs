/*
 * Builds a Micronet version request whose single data byte names the kind of identification
 * wanted, and takes the reply's data as that identification. Subclasses supply only InfoType;
 * request and reply both use the version request code, and two commands count as the same type
 * only when their InfoType matches.
 */
using System;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A version request for one kind of identification information; the reply's data is the
    /// information.
    /// </summary>
    public abstract class MicronetIdentificationCommand : MicronetCommand
    {
        protected MicronetIdentificationCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected abstract MicronetIdentificationCommandInfoType InfoType { get; }

        protected override byte GetRequestCommandCode()
        {
            return MicronetCommandCore.VERSION_REQUEST;
        }

        protected override byte[] GetReplyCommandCode()
        {
            return new byte[] { MicronetCommandCore.VERSION_REQUEST };
        }

        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            return new byte[] { (byte)InfoType };
        }

        /// <summary>
        /// The bytes between the header and the CRC.
        /// </summary>
        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            // The data is whatever lies after the fixed header and before the CRC. A reply shorter
            // than header plus CRC gives a negative length and so null; one exactly that long
            // gives an empty array, not null.
            int length = incomingBytes.Length - LENGTH_OF_NOT_SPECIALIZED_BEGINNING_OF_STREAM - LENGTH_OF_CRC;
            if (length < 0)
            {
                return null;
            }
            byte[] data = new byte[length];
            Array.Copy(incomingBytes, LENGTH_OF_NOT_SPECIALIZED_BEGINNING_OF_STREAM, data, 0, length);
            return data;
        }

        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            // The cast throws InvalidCastException if test is of another class, so this relies on
            // being called with a command whose class already matches.
            return ((MicronetIdentificationCommand)test).InfoType == InfoType;
        }
    }
}
