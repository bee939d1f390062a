/*
 * Declares internal stage and parsing-state enums, a combinable value flag set, and delegate
 * signatures for reading, writing and copying values, validating incoming bytes, converting
 * through a gas table and matching drivers.
 */
namespace BinaryConversion
{
    using System;

    using Ixvoto.DataAcquisition.Engine.DataModels;
    using Ixvoto.DataAcquisition.Engine.Drivers;

    internal enum ValueStage
    {
        Idle = 0,
        Started = 1,
        Running = 2,
        Paused = 3,
        Stopped = 4,
        Finished = 5,
        Failed = 6,

        // Names the Modbus TCP bus uses for the stages above.
        Sent = Started,
        /// <summary>
        /// Aliases share their numeric value, so Received equals Running (2).
        /// </summary>
        Received = Running,
        /// <summary>
        /// Failed2 takes Finished's value 5, so it compares equal to Finished and not to Failed
        /// (6).
        /// </summary>
        Failed2 = Finished,
    }

    internal enum ParsingState
    {
        Initial = 0,
        Active = 1,
        Completed = 2,
    }

    internal delegate void ValueSetter(object mainObj, object valueObj);

    internal delegate object ValueGetter(object mainObj);

    internal delegate void ParameterCopyHandler(ParameterDataModel parameterModel, ParameterDataModel reference);

    internal delegate uint? ParameterUintGetter(ParameterDataModel parameterModel);

    /// <summary>
    /// Receives its arguments as an int array.
    /// </summary>
    internal delegate object ArgumentsInvoker(int[] args);

    internal delegate bool IncomingDataValidator(byte[] incomingDatas);

    /// <summary>
    /// Flags: Primary | Secondary equals 3.
    /// </summary>
    [Flags]
    internal enum ValueFlags
    {
        /// <summary>
        /// With no bit set, HasFlag(None) returns true for every value, so test None with equality
        /// instead.
        /// </summary>
        None = 0,
        Primary = 1,
        Secondary = 2,
    }

    internal delegate short GasTableConverter(short inputValue, ushort[] gasTable);

    internal delegate bool DriverMatcher(Driver driver, object candidate);
}
