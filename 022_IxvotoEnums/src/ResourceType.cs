namespace Ixvoto.Enums
{
    /// <summary>
    /// The explicit values fix each number, so reordering the members keeps them stable.
    /// </summary>
    public enum ResourceType
    {
        None            = 0,
        AnalogInput     = 1,
        DigitalInput    = 2,
        Status          = 3,
        Alarm           = 4,
        AnalogOutput    = 5,
        DigitalOutput   = 6,
        // Names the plant views give the analog value resources that carry a measure unit.
        Transition      = AnalogInput,
        AnalogicCounter = AnalogInput,
        // The name the chart configuration gives the two-state resources.
        Bool            = DigitalInput,
        Analog          = AnalogInput,
        // Names the networks grid gives the resource types.
        AnalogValue     = AnalogInput,
        DigitalStatus   = DigitalInput,
        DeviceStatus    = Status,
        DigitalAlarm    = Alarm,
        AnalogSetpoint  = AnalogOutput,
        DigitalControl  = DigitalOutput
    }
}
