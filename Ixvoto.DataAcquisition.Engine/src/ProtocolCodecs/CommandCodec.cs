using System;
using System.Collections.Generic;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Encodes a request to a device and decodes its reply. Cascaded codecs wrap the encoded
    /// request in the order they were added, and unwrap the reply in the opposite order before this
    /// codec decodes it.
    /// </summary>
    public abstract class CommandCodec
    {
        private readonly List<CommandCodec> _cascadedCodecs = new List<CommandCodec>();

        protected CommandCodec()
        {
        }

        #region Public methods
        /// <summary>
        /// The bytes to send for the given data (null when the command carries none).
        /// </summary>
        public byte[] EncodeRequest(byte[] outgoingDatas)
        {
            byte[] data = SpecializedEncodeRequest(outgoingDatas);
            foreach (CommandCodec codec in _cascadedCodecs)
            {
                if (data == null)
                {
                    return null;
                }
                data = codec.EncodeRequest(data);
            }
            return data;
        }

        /// <summary>
        /// The data carried by a reply; null when the reply is not a valid one for this request.
        /// </summary>
        public byte[] DecodeReply(byte[] incomingBytes)
        {
            byte[] data = incomingBytes;
            for (int index = _cascadedCodecs.Count - 1; index >= 0; index--)
            {
                if (data == null)
                {
                    return null;
                }
                data = _cascadedCodecs[index].DecodeReply(data);
            }
            if (data == null)
            {
                return null;
            }
            return SpecializedDecodeReply(data);
        }

        public void AddCascadedCodec(CommandCodec codec)
        {
            if (codec != null)
            {
                _cascadedCodecs.Add(codec);
            }
        }

        /// <summary>
        /// True when both codecs build the same kind of command.
        /// </summary>
        public bool IsTheSameCommandType(CommandCodec test)
        {
            return test != null && GetType() == test.GetType() && SpecializedIsTheSameCommandType(test);
        }
        #endregion

        /// <summary>
        /// Copies the bytes into the stream from the index on, and moves the index past them.
        /// </summary>
        protected static void FillStream(ref byte[] stream, byte[] bytes, ref int index)
        {
            Array.Copy(bytes, 0, stream, index, bytes.Length);
            index += bytes.Length;
        }

        #region Specializations
        protected abstract byte[] SpecializedEncodeRequest(byte[] outgoingDatas);

        protected abstract byte[] SpecializedDecodeReply(byte[] incomingBytes);

        protected virtual bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            return true;
        }

        public abstract void ModifyNetworkCoordinates(NetworkCoordinates networkCoordinates);

        public abstract bool AreNetworkCoordinatesCompatible(NetworkCoordinates networkCoordinates);

        /// <summary>
        /// The protocol the command travels on.
        /// </summary>
        public abstract NetworkProtocol RoutingClass { get; }
        #endregion
    }
}
