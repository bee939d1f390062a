namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    using System;
    using Ixvoto.DataAcquisition.Engine.Drivers;

    /// <summary>
    /// Write physical command for Micronet protocol.
    /// </summary>
    public class MicronetPhysicalWriteCommand : MicronetPhysicalCommand
    {
        /// <summary>
        /// Initializes a new instance of the MicronetPhysicalWriteCommand class.
        /// </summary>
        /// <param name="networkCoordinates">
        ///     The network coordinates for command: source and destination addresses.
        /// </param>
        /// <param name="physicalAddress">
        ///     The physical address.
        /// </param>
        public MicronetPhysicalWriteCommand(NetworkCoordinates networkCoordinates, PhysicalAddress physicalAddress)
            : base(networkCoordinates, physicalAddress)
        {
        }

        /// <summary>
        /// Gets the request command code.
        /// </summary>
        /// <returns>The request command code</returns>
        protected override byte GetRequestCommandCode()
        {
            return 0x13;
        }

        /// <summary>
        /// Gets the reply command code.
        /// </summary>
        /// <returns>The relpy command code as an array of byte</returns>
        protected override byte[] GetReplyCommandCode()
        {
            // These are the only reply codes this command expects; ExtractData maps each to a
            // one-byte result.
            return new byte[] { 0x05, 0x06 };
        }

        /// <summary>
        /// Gets the command data using outgoing data array.
        /// </summary>
        /// <param name="outgoingDatas">Outgoing datas that will be inserted in a command frame</param>
        /// <returns>The command data applicable to the protocol</returns>
        protected override byte[] GetCommandData(byte[] outgoingDatas)
        {
            if (outgoingDatas == null)
            {
                throw new Exception("Invalid request: No outgoing data.");
            }

            // The payload must hold exactly one byte per register.
            if (outgoingDatas.Length != this.PhysicalAddress.NumberOfRegisters)
            {
                throw new Exception("Invalid request: Unexpected outgoing data length.");
            }

            // The frame data is two start address bytes plus the register bytes. For example,
            // start 0x1234 with 3 registers gives 5 bytes: 0x12, 0x34, d0, d1, d2.
            byte[] commandData = new byte[2 + this.PhysicalAddress.NumberOfRegisters];
            Int32 currentIndex = 0;

            // Start address
            commandData[currentIndex++] = (byte)(this.PhysicalAddress.StartAddress >> 8);
            // The start address goes high byte first, and only its low 16 bits are sent.
            commandData[currentIndex++] = (byte)(this.PhysicalAddress.StartAddress & 0xFF);

            for (Int32 i = 0; i < outgoingDatas.Length; i++)
            {
                commandData[currentIndex++] = outgoingDatas[i];
            }

            return commandData;
        }

        /// <summary>
        /// Extracts the data from incoming bytes.
        /// </summary>
        /// <param name="incomingBytes">The incoming bytes</param>
        /// <returns>Incoming data independently of protocol</returns>
        protected override byte[] ExtractData(byte[] incomingBytes)
        {
            // The reply code is read at index 1, so the reply must hold at least two bytes. 0x05
            // yields {1}, 0x06 yields {0}, and any other code yields null.
            if (incomingBytes[1] == 0x05)
            {
                byte[] replyData = new byte[1];
                replyData[0] = 0x01;
                return replyData;
            }
            else if (incomingBytes[1] == 0x06)
            {
                return new byte[1];
            }
            else
            {
                return null;
            }
        }
    }
}
