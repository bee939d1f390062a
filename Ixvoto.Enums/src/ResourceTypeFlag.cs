using System;

namespace Ixvoto.Enums
{
    [Flags]
    public enum ResourceTypeFlag
    {
        /// <summary>
        /// Each bit is 1 shifted left by the matching ResourceType value, so Alarm (4) gives 0x10
        /// and None is nonzero.
        /// </summary>
        None            = 0x0001,
        AnalogInput     = 0x0002,
        DigitalInput    = 0x0004,
        Status          = 0x0008,
        Alarm           = 0x0010,
        AnalogOutput    = 0x0020,
        DigitalOutput   = 0x0040,
        // Names the networks grid gives the same resource types (see ResourceType); Time has no
        // resource type of this program and a bit of its own.
        AnalogValue     = AnalogInput,
        DigitalStatus   = DigitalInput,
        DeviceStatus    = Status,
        AnalogSetpoint  = AnalogOutput,
        DigitalControl  = DigitalOutput,
        Time            = 0x0080,
        // Names the scheduler's resource page (Scheduler_Devices) gives the resource types a task
        // reports: the alarms, the device status image, the digital and analog values, the timers.
        AnyAlarm        = Alarm,
        Image           = Status,
        DiscreteRegister = DigitalInput,
        NumericRegister = AnalogInput,
        Timer           = Time
    }
}
