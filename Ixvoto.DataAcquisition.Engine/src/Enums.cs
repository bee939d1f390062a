namespace Ixvoto.DataAcquisition.Engine
{
    using System;

    /// <summary>
    /// timing policy flags
    /// </summary>
    [Flags]
    public enum TimingPolicy
    {
        None = 0,
        /// <summary>
        /// The instrument parameters are preponderant in case of contradiction
        /// The policy put the reference in the Driver Parameters.
        /// </summary>
        InstrumentWins = 1 << 0,
        /// <summary>
        /// The network parameters are preponderant in case of contradiction
        /// The policy put the reference in CLientApplication
        /// </summary>
        NetworkWins = 1 << 1,

        /// <summary>
        /// Flags, so any combination of these policies can be set.
        /// </summary>
        SmartAdapterOnMicronetPolicy = 1 << 2,
        /// <summary>
        /// Si la bit est coché on enble heuristic polling
        /// </summary>
        EnableHeuristicPolling = 1 << 3,
        /// <summary>
        /// Must be extended whenever a new policy bit is added.
        /// </summary>
        All = InstrumentWins | NetworkWins | SmartAdapterOnMicronetPolicy | EnableHeuristicPolling,

    }
}

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    public enum OperationType
    {
        /// <summary>
        /// transaction instruction is a Read Holding Registers
        /// </summary>
        Reading,
        /// <summary>
        /// transaction instruction is a Preset Multiple Registers(Writing)
        /// </summary>
        Writing,
        // Name the driver generator uses.
        Read = Reading,
    }

    /// <summary>
    /// used in CR magic numbers for some specific drivers to convert register type Int value to the Enum ModbusRegisterType
    /// </summary>
    public enum ParamManagerMapType
    {
        CR,
        AC,
        // Names the driver generator uses: a standard (constant) map, and a byte-protected (variable) one.
        Standard = CR,
        Constant = CR,
        ByteProtected = AC,
        Variable = AC,
    }

    /// <summary>
    /// enum of a register types
    /// </summary>
    public enum ModbusRegisterType
    {
        Input,
        Memory,
    }

    public enum ModbusBooleanType
    {
        /// <summary>
        /// in modbus 0XXXX: Read/Write coil
        /// </summary>
        Coil,
        /// <summary>
        /// in 1XXXX read only(R)(discrets)
        /// </summary>
        Dirscrete,
    }
}
