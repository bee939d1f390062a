using System;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Asks a Dalvato Modbus device for a piece of its system information. The object id goes in
    /// the function code's place, followed by the object code 0x10 and three flag bytes that are
    /// sent as zeros; the reply repeats the object id and code before the information.
    /// </summary>
    public abstract class ModbusDalvatoIdentificationCommand : ModbusCommand
    {
        protected const byte OBJECT_CODE = 0x10;
        private const int NUMBER_OF_FLAG_BYTES = 3;

        protected ModbusDalvatoIdentificationCommand(NetworkCoordinates networkCoordinates)
            : base(networkCoordinates)
        {
        }

        protected abstract byte ObjectId { get; }

        protected override byte FunctionCode
        {
            get { return ObjectId; }
        }

        protected override byte[] GetRequestData(byte[] outgoingDatas)
        {
            byte[] data = new byte[1 + NUMBER_OF_FLAG_BYTES];
            data[0] = OBJECT_CODE;
            return data;
        }

        /// <summary>
        /// The information after the object code; null when the code doesn't match.
        /// </summary>
        protected override byte[] ExtractReplyData(byte[] replyData)
        {
            if (replyData.Length < 1 || replyData[0] != OBJECT_CODE)
            {
                return null;
            }
            byte[] information = new byte[replyData.Length - 1];
            Array.Copy(replyData, 1, information, 0, information.Length);
            return information;
        }
    }
}
