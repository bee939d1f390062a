/*
 * Encodes read requests with the Micronet and Modbus codecs and compares the frames byte by byte.
 * It then decodes replies built by hand and sealed with each protocol's own CRC helper. Each test
 * ends with one corrupted or exception reply, and DecodeReply must return null for it.
 */
using System.Linq;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Xunit;

namespace Ixvoto.Tests.DataAcquisition
{
    /// <summary>
    /// The framing and CRC rules of the engine's Micronet and Modbus codecs.
    /// </summary>
    public class CodecTests
    {
        [Fact]
        public void MicronetRead_FramesTheRequest_AndTakesOnlyAnIntactReply()
        {
            // Reads 3 units from address 0x0120 on node 7; 0xFE is the sender.
            CommandCodec read = new PhysicalAddress(0x0120, 3).GetReadingCommand(new MicronetNetworkCoordinates(0xFE, 7));

            byte[] request = read.EncodeRequest(null);

            // Start of frame, request code with the answer bit, sender, target, data length, data, CRC.
            Assert.Equal(new byte[] { 0x82, 0x92, 0xFE, 7, 5, 0x01, 0x20, 3 }, request.Take(8));
            // The CRC check over the whole request shows the encoder sealed its own frame.
            Assert.True(MicronetHelper.CheckCRC(request, request.Length));

            // The reply swaps sender and target and repeats request bytes 8 and 9 as its first two
            // data bytes. The last two bytes are left zero for the CRC.
            byte[] reply = { 0x82, 0x13, 7, 0xFE, 5, request[8], request[9], 0xA1, 0xA2, 0xA3, 0, 0 };
            // Computes the CRC over the first 10 bytes and writes it into the two trailing bytes.
            MicronetHelper.addCRC(reply, reply.Length - 2);
            // Only the three bytes after the repeated pair come back.
            Assert.Equal(new byte[] { 0xA1, 0xA2, 0xA3 }, read.DecodeReply(reply));

            // Flipping one bit of a data byte breaks the CRC, so the whole reply is rejected.
            reply[8] ^= 0x01;
            Assert.Null(read.DecodeReply(reply));
        }

        [Fact]
        public void ModbusRead_FramesTheRequest_AndRejectsAnExceptionReply()
        {
            // Reads 2 holding registers from register 100 of slave 1.
            CommandCodec read = new ModbusRegisterAddress_H10H03(100, 2).GetReadingCommand(new ModbusNetworkCoordinates(1));

            byte[] request = read.EncodeRequest(null);

            // Slave, function 3, big-endian start 0,100, big-endian count 0,2, and two trailing
            // CRC bytes.
            byte[] expected = { 1, 0x03, 0, 100, 0, 2, 0, 0 };
            ModbusHelper.AddCRC(expected, 6);
            Assert.Equal(expected, request);

            // A byte count of 4 is two registers of two bytes each. The decoded data is these four
            // bytes without the header.
            byte[] reply = { 1, 0x03, 4, 0, 250, 1, 2, 0, 0 };
            ModbusHelper.AddCRC(reply, 7);
            Assert.Equal(new byte[] { 0, 250, 1, 2 }, read.DecodeReply(reply));

            // Function 0x83 is 0x03 with the high bit set, the Modbus exception form; 2 is the
            // exception code.
            byte[] exception = { 1, 0x83, 2, 0, 0 };
            ModbusHelper.AddCRC(exception, 3);
            Assert.Null(read.DecodeReply(exception));
        }
    }
}
