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
        // Names the naming page gives the sensor inputs when it applies a template.
        DigitalSensor   = DigitalInput,
        AnalogSensor    = AnalogInput,
        // Names the plant views give the analog value resources that carry a measure unit.
        Transition      = AnalogInput,
        AnalogicCounter = AnalogInput,
        // The name the chart configuration gives the two-state resources.
        Bool            = DigitalInput,
        // The name the archive wizard gives the measured-variable resources, which carry a measure unit.
        MESVAR          = AnalogInput,
        Analog          = AnalogInput,
        // Names the real-time tables give the types: values with a unit, the two-state and the
        // state resources, and the resources of no type that the tables leave out.
        Temperature     = AnalogInput,
        Point           = AnalogInput,
        Digital         = DigitalInput,
        State           = Status,
        Virtual         = None,
        Light           = None,
        // Names the networks grid gives the resource types.
        AnalogValue     = AnalogInput,
        DigitalStatus   = DigitalInput,
        DeviceStatus    = Status,
        DigitalAlarm    = Alarm,
        AnalogSetpoint  = AnalogOutput,
        DigitalControl  = DigitalOutput
    }
}
