namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Stand-by state of a virtual instrument from its resources: all acquired (ON), all in
    /// stand-by (STANDBY) or some of each (MIXED).
    /// </summary>
    public enum InstrumentStatus
    {
        ON,
        STANDBY,
        MIXED
    }
}
