namespace Ixvoto.Enums
{
    /// <summary>
    /// Implicit numbering starts at zero; inserting a member renumbers every later member.
    /// </summary>
    public enum DeviceState
    {
        None,
        Unchanged,
        Replaced,
        New,
        NotDetected,
        NotSupported,
        Unknown,

        // The states the configuration database keeps (DBMWrapper's check flags).
        StateOk = Unchanged,
        StateResMismatch = Replaced,
        StateComsFailed = NotDetected,
        StateMicroNotSupported = NotSupported,
        StateUnknown = Unknown,
        StateAutomClass1 = 7,
        StateAutomClass2 = 8,
        // Names the DAM wrapper (041) gives a device found by a scan: new, or of a model the
        // instruments dictionary does not know.
        Offline = New,
        ToConfigure = Unknown
    }
}
