/*
 * Carries the limits and feature switches of the licence as plain settable values. These are
 * counts such as the most devices, networks and extra clients, levels for reading and writing
 * parameters, and one flag per feature. No member checks or derives anything, so each limit only
 * takes effect where other code reads it.
 */
using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// What the licence allows, as read from the protection key by the data-acquisition manager.
    /// </summary>
    public class LicencePermissions
    {
        public int Version { get; set; }
        public uint SerialNumber { get; set; }
        public ushort CustomerIndex { get; set; }
        public RenvoraSoftwareVersion SoftwareVersion { get; set; }
        public bool DemoMode { get; set; }
        /// <summary>
        /// The counts are unsigned and narrow: a byte limit ranges from 0 to 255, a ushort limit
        /// from 0 to 65535.
        /// </summary>
        public ushort MaxInstrumentCount { get; set; }
        public byte MaxNetworkCount { get; set; }
        public byte MaxExtraClientCount { get; set; }
        /// <summary>
        /// The read and write levels are raw bytes whose meaning comes from the code comparing
        /// them.
        /// </summary>
        public byte ParameterReadLevel { get; set; }
        public byte ParameterWriteLevel { get; set; }
        public byte WebServerMode { get; set; }
        public bool AsyncReadEnabled { get; set; }
        public bool GlobalCommandsEnabled { get; set; }
        public bool FirmwareUpdateEnabled { get; set; }
        public bool InstrumentDebuggingEnabled { get; set; }
        public bool ModbusProtocolEnabled { get; set; }
        public bool VirtualVariablesEnabled { get; set; }
        public bool CentralDataHandlingEnabled { get; set; }
        public bool LayoutEnabled { get; set; }
        public bool SchedulerEnabled { get; set; }
        public bool MediumSchedulerEnabled { get; set; }
        public bool AdvancedSchedulerEnabled { get; set; }
        public bool StandardRemoteAccessEnabled { get; set; }
        public bool TotalRemoteAccessEnabled { get; set; }
        public bool ParametersHandlerEnabled { get; set; }
        public bool SetupSyncEnabled { get; set; }
        public bool SimplifiedAlarms { get; set; }
        public bool AdvancedAlarmAction { get; set; }
        public bool DocTemplatesEnabled { get; set; }
    }
}
