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
        ToConfigure = Unknown,
        // Names the networks grid uses: a configured device, one found by a scan, one that does
        // not answer, one of a model not known, one in automatic class. The grid's other states
        // (upgrading, waiting, scanning, alarm and not-yet-scanned states) are none this program
        // sets: they take values of their own.
        Ready = Unchanged,
        Discovered = New,
        NotResponding = NotDetected,
        NotDiscovered = Unknown,
        Auto = StateAutomClass1,
        Upgrading = 20,
        Waiting = 21,
        Scanning = 22,
        Commissioned_AlarmActive = 23,
        Commissioned_AlarmSleeping = 24,
        Commissioned_AlarmConfirmed = 25,
        ReadyButNotYetScanned = 26,
        DiscoveredButNotYetScanned = 27
    }
}
