/*
 * Specializes the Micronet record command for reads: it sends request code 0x16 with a three-byte
 * record selector, accepts replies tagged 0x26, and extracts the reply payload only when its
 * length matches the address's expected data size.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
    {
    public class MicronetRecordReadCommand : MicronetRecordCommand
        {
        public MicronetRecordReadCommand(NetworkCoordinates networkCoordinates, RecordAddress address)
          : base(networkCoordinates, address)
            {
            }

        protected override byte GetRequestCommandCode()
            {
            return 0x16; // read
            }

        protected override byte[] GetReplyCommandCode()
            {
            return new byte[] { 0x26 };
            }

        protected override byte[] ExtractData(byte[] incomingBytes)
            {
            // The payload sits after five leading bytes and before two trailing bytes, so a
            // 12-byte reply yields 5 data bytes.
            int dataSizeInBytes = incomingBytes.Length - 2 - 5;

            // A size mismatch returns null rather than throwing.
            if (RecordAddress.DataSize != dataSizeInBytes)
                {
                return null;
                }

            byte[] data = new byte[dataSizeInBytes];

            Array.Copy(incomingBytes, 5, data, 0, dataSizeInBytes);

            return data;
            }

        /// <summary>
        /// Reads carry no payload, so any non-null data throws; the request body is record index,
        /// starting row and record count, in that order.
        /// </summary>
        protected override byte[] GetCommandData(byte[] outgoingDatas)
            {
            if (outgoingDatas != null)
                {
                throw new Exception("Datas cannot be supplied for a Read command");
                }

            byte[] data = new byte[3];

            int index = 0;

            data[index++] = RecordAddress.RecordIndex;
            data[index++] = RecordAddress.StartingRow;
            data[index++] = RecordAddress.NumberOfRecords;

            return data;
            }
        }
    }
