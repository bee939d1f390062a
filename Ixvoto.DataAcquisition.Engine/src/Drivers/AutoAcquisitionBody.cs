/*
 * Holds the acquisition content of a driver as archived dictionaries and programs, each tagged
 * with a property id for the archive. Network commands refer to write operations by string id, and
 * write operations' programs read write arguments by variable id. Those keys must match the ids
 * used in command sequences and program variables; the network command model skips unmatched ids
 * rather than failing.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The acquisition part of a driver: resources, network commands, write operations and
    /// their arguments, and the programs run around discovery and acquisition.
    /// </summary>
    [Serializable]
    [ArchiveType(TypeCodes.AUTO_ACQUISITION_BODY)]
    [ArchiveType(24500, typeof(SerializableDictionary<string, WriteSpecification>))]
    [ArchiveType(24501, typeof(SerializableDictionary<string, WriteArgumentSpecification>))]
    [ArchiveType(23001, typeof(SerializableDictionary<uint, NetCommandSpecification>))]
    public class AutoAcquisitionBody
    {
        private const uint RESOURCES_PID = 1;
        private const uint NET_COMMANDS_PID = 2;
        private const uint WRITE_OPERATIONS_PID = 3;
        private const uint WRITE_ARGUMENTS_PID = 4;
        private const uint PRE_DISCOVERY_PROGRAM_PID = 5;
        private const uint PRE_ACQUISITION_LOOP_PROGRAM_PID = 6;
        private const uint ON_START_ACQUISITION_PROGRAM_PID = 7;
        private const uint ON_STOP_ACQUISITION_PROGRAM_PID = 8;

        public AutoAcquisitionBody()
        {
            // All four dictionaries start empty, so lookups on a new body work without null
            // checks; the four programs stay null until set.
            Resources = new SerializableDictionary<uint, ResourceSpecification>();
            NetCommands = new SerializableDictionary<uint, NetCommandSpecification>();
            WriteOperations = new SerializableDictionary<string, WriteSpecification>();
            WriteArguments = new SerializableDictionary<string, WriteArgumentSpecification>();
        }

        [ArchiveProperty(RESOURCES_PID)]
        public SerializableDictionary<uint, ResourceSpecification> Resources { get; set; }

        [ArchiveProperty(NET_COMMANDS_PID)]
        public SerializableDictionary<uint, NetCommandSpecification> NetCommands { get; set; }

        /// <summary>
        /// Keyed by the ids listed in a network command's sequence.
        /// </summary>
        [ArchiveProperty(WRITE_OPERATIONS_PID)]
        public SerializableDictionary<string, WriteSpecification> WriteOperations { get; set; }

        /// <summary>
        /// Keyed by the variable ids that write programs read; a variable with no entry here does
        /// not become a command argument.
        /// </summary>
        [ArchiveProperty(WRITE_ARGUMENTS_PID)]
        public SerializableDictionary<string, WriteArgumentSpecification> WriteArguments { get; set; }

        [ArchiveProperty(PRE_DISCOVERY_PROGRAM_PID)]
        public EProgram PreDiscoveryProgram { get; set; }

        /// <summary>
        /// When set, each acquisition runs this program before reading the resources.
        /// </summary>
        [ArchiveProperty(PRE_ACQUISITION_LOOP_PROGRAM_PID)]
        public EProgram PreAcquisitionLoopProgram { get; set; }

        [ArchiveProperty(ON_START_ACQUISITION_PROGRAM_PID)]
        public EProgram OnStartAcquisitionProgram { get; set; }

        [ArchiveProperty(ON_STOP_ACQUISITION_PROGRAM_PID)]
        public EProgram OnStopAcquisitionProgram { get; set; }
    }
}
