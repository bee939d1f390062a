/*
 * Builds the payload for a Micronet record write and reads its reply by overriding
 * MicronetRecordCommand's hooks. ExtractData turns a reply whose second byte is 0x05 into a single
 * byte 1, 0x06 into a single byte 0, and anything else into null.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public class MicronetRecordWriteCommand 
        : MicronetRecordCommand 
    {

        public MicronetRecordWriteCommand(NetworkCoordinates networkCoordinates, RecordAddress address)
            : base(networkCoordinates, address)
        {
        }

        /// <summary>
        /// Both codes are accepted as replies, and ExtractData tells them apart.
        /// </summary>
        protected override byte[] GetReplyCommandCode()
        {
            return new byte[] { 0x0005, 0x0006 };
        }

        protected override byte GetRequestCommandCode()
        {
            return 0x0016;
        }

        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null)
                throw new Exception("DAS can't write null data to the PLC.");

            // The payload must be exactly DataSize bytes, so shorter input is rejected, not
            // padded.
            if (outgoingDatas.Length != this.RecordAddress.DataSize)
                throw new Exception("DAS can't write records larger than " + this.RecordAddress.DataSize + " bytes.");

            // Three header bytes come before the data, so a DataSize of 4 gives a 7-byte block.
            byte[] commandBlock = new byte[3 + this.RecordAddress.DataSize];

            int currentIndex = 0;
            commandBlock[currentIndex++] = this.RecordAddress.RecordIndex;
            commandBlock[currentIndex++] = this.RecordAddress.StartingRow;
            commandBlock[currentIndex++] = 0x0080;

            Array.Copy(outgoingDatas, 0, commandBlock, currentIndex, this.RecordAddress.DataSize);

            return commandBlock;
        }
       

        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            // The second byte is read, so the reply must hold at least two bytes.
            if (incomingBytes[1] == 0x5)
            {
                byte[] ackBlock = new byte[1];
                ackBlock[0] = 0x0001;

                return ackBlock;
            }
            else if (incomingBytes[1] == 0x6)
            {
                //Only return 0 or 1 to be consistent.
                byte[] nakBlock = new byte[1];
                return nakBlock;
            }
            
            // Any other reply code gives null instead of a one-byte block.
            return null;
        }
    }
}
