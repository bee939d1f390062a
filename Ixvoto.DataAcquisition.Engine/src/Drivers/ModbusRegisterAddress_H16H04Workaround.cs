using System;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Xml.Serialization;
namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Address that reads as an input register and writes through a mask write command.
    /// </summary>
    [Serializable]
    [ArchiveType(11015)]
    public class ModbusRegisterAddress_H16H04Workaround : ModbusInputRegisterAddress_H04
    {

        /// <summary>
        /// It is needed for the deserialization process.
        /// </summary>
        public ModbusRegisterAddress_H16H04Workaround() : base()
        { }
       

        /// <summary>
        /// Standard constructor used when a new address has to be created.
        /// </summary>
        /// <param name="startAddress">the effective address of the input register</param>
        /// <param name="numberOfRegisters">one or two in this case</param>
        public ModbusRegisterAddress_H16H04Workaround(ushort startAddress, ushort numberOfRegisters) : base(startAddress, numberOfRegisters)
        {
        }

        #region RegisterAddress abstract method overrides
        /// <summary>
        /// The command object that carries the message to the equipment for actually change 
        /// the register.
        /// </summary>
        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            return new ModbusRegisterMaskWriteCommand_H16(networkCoordinates, this);
        }
        [XmlIgnore]
        public override int AddressWeight { get { return 12; } }
        #endregion

        #region RegisterAddress protected overrides
        /// <summary>
        /// For inheritors that reading address and writing address are matching only one time.
        /// </summary>
        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            // Writes are never grouped, so each write covers a single address group.
            return 1;
        }
        /// <summary>
        /// It is the construction of the concrete address via the factory method. It is important
        /// to use the constructor and not the default constructor + initializations of the public property
        /// because internal fields could make the application to be in an incostistent state (i.e. InputAddressGroup
        /// is not initialized but should be.
        /// </summary>
        protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
        {
            return new ModbusRegisterAddress_H16H04Workaround(startAddress, numberOfRegisters);
        }
        #endregion

    
    }
}
