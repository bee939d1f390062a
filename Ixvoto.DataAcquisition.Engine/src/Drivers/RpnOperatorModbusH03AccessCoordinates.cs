/*
 * Parses a coordinate string into Modbus register coordinates. The first value becomes the start
 * address, the second is halved into a register count, and the third goes to AddMask with the
 * coordinates being built.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable()]
    [ArchiveType(15250)]
    public class RpnOperatorModbusH03AccessCoordinates : RpnOperatorAccessCoordinates
    {
        public RpnOperatorModbusH03AccessCoordinates() : base() { } 

        public override bool ConfigureFromString(string test) {
            _accessCoordinates = new AccessCoordinates();
            ModbusRegisterAddress_H06H03 mra5 = new ModbusRegisterAddress_H06H03();
            UInt32[] coordinates = ExtractCoordsFromString(test);
            if (coordinates == null)
                return false;
            mra5.StartAddress = (UInt16)coordinates[0];
            // Odd second values fail. For example, 8 gives 4 registers, while 7 returns false.
            if (coordinates[1] % 2 == 0) {
                mra5.NumberOfRegisters = (UInt16)(coordinates[1] / 2);
            } else
                return false;
            _accessCoordinates.MemoryAddress = mra5;
            return AddMask(coordinates[2], _accessCoordinates);
        }
    }
}
