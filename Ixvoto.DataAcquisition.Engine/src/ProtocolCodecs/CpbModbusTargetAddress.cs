/*
 * A target-address brick for Modbus devices. The only things it sets are a fresh instance for
 * cloning and ModbusNetworkCoordinates as the coordinate type its address belongs to.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// The Modbus address of the device.
    /// </summary>
    [Serializable]
    [ArchiveType(16114u)]
    public class CpbModbusTargetAddress : CpbTargetAddress
    {
        public CpbModbusTargetAddress()
        {}

        protected override CpbAddress SpecializedClone()
        {
            return new CpbModbusTargetAddress();
        }

        protected override Type AddressType
        {
            get { return typeof(ModbusNetworkCoordinates); }
        }
    }
}
