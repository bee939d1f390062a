namespace Ixvoto.Enums
{
    public enum PhysicalNetworkStatus
    {
        /// <summary>
        /// None is zero; reordering the members would change every stored value.
        /// </summary>
        None,
        Available,
        New,
        NoLink,

        // The networks the web scan sends to discovery: those the DAM scans (042's Selected, Shared).
        Open = Available,
        Closed = New,
        // Names the service (041/042) uses: found by DAM and in the database, found by DAM only,
        // in the database but not found; working; failing.
        Selected = Available,
        Shared = New,
        Unselected = NoLink,
        Active = Available,
        Enabled = Available,
        Error = NoLink,
        // Name the web Information page uses.
        Offline = NoLink,
        // The states the communication page (026 ComputerManager) shows.
        OK = Available,
        NO_LINK = NoLink,
        DOWN = 4,
        SATELLITE_ANTENNA = 5,
        // Names the networks grid uses: a network with no link, a network with nothing found.
        Local = NoLink,
        Empty = None
    }
}
