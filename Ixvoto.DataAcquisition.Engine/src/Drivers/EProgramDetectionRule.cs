/*
 * Identifies a device by building the read command for MemoryAddress, then judging the reply. The
 * reply is loaded into a workspace's memory map at that address, and Program is run with field
 * access off. The rule holds when the result variable the program leaves reads as true.
 * AsIdentityCode turns the same reply into an identity code unless the rule's class says it is
 * none.
 */
using System;
using BinaryConversion;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A detection rule written as a driver program: the device's memory at MemoryAddress is read,
    /// and the rule holds when the program run on that memory ends with a true condition.
    /// </summary>
    [Serializable]
    [ArchiveType(20113u)]
    public class EProgramDetectionRule : DetectionRule
    {
        private const uint MEMORY_ADDRESS_PID = 1;
        private const uint PROGRAM_PID = 2;

        public EProgramDetectionRule()
        {
        }

        [ArchiveProperty(MEMORY_ADDRESS_PID)]
        public MemoryAddress MemoryAddress { get; set; }

        [ArchiveProperty(PROGRAM_PID)]
        public EProgram Program { get; set; }

        protected override CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            return MemoryAddress.GetReadingCommand(networkCoordinates);
        }

        public override bool IsSatisfied(byte[] receivedData, EWorkspace workspace)
        {
            // A reply whose length differs from DataSize fails before any program runs; for
            // example, 3 bytes for a 4-byte address.
            if (receivedData == null || MemoryAddress == null || Program == null || receivedData.Length != MemoryAddress.DataSize)
            {
                return false;
            }
            // A caller's workspace is reused, but its memory map is replaced. Without a workspace,
            // a fresh one with no device is made.
            EWorkspace detection = workspace ?? new EWorkspace(null);
            detection.MemoryMap = new MemoryMap();
            detection.MemoryMap.SetMemory(MemoryAddress, receivedData);
            // With AllowFieldAccess.No, the program works only on the bytes just received.
            if (!Program.Run(detection, AllowFieldAccess.No))
            {
                return false;
            }
            // Run stores each condition's result under this key, so this holds the value of the
            // last condition solved.
            DataValue result = detection.GetVariable(StringTable.GetString(2941));
            return result != null && result.AsBoolean == true;
        }

        public override IdentityCode AsIdentityCode(byte[] receivedData, EWorkspace workspace)
        {
            if (IdentityCodeClass == IdentityCodeClass.NotAnIdentityCode || receivedData == null)
            {
                return null;
            }
            // BinaryIdentityCode is used when no IdentityCodeType is set.
            return IdentityCode.GetNewIdentityCode(IdentityCodeType ?? typeof(BinaryIdentityCode), receivedData, IdentityCodeClass);
        }
    }
}
