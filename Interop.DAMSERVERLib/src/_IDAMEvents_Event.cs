namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed face of the _IDAMEvents connection point. Subscribing to an event advises one sink
    /// through _IDAMEvents_EventProvider; unsubscribing unadvises the first sink with an equal
    /// delegate.
    /// </summary>
    [ComEventInterface(typeof(_IDAMEvents), typeof(_IDAMEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDAMEvents_Event
    {
        event _IDAMEvents_EvLinkLostEventHandler EvLinkLost;

        event _IDAMEvents_EvNetworkInterfaceFoundEventHandler EvNetworkInterfaceFound;

        event _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler EvSearchNetworkInterfaceEnd;

        event _IDAMEvents_EvInstrumentEventHandler EvInstrument;

        event _IDAMEvents_EvScanInstrumentsEndEventHandler EvScanInstrumentsEnd;

        event _IDAMEvents_Pe01EventHandler Pe01;

        event _IDAMEvents_EvNetworkCommandFailureEventHandler EvNetworkCommandFailure;

        event _IDAMEvents_EvAcquiredResourcesEventHandler EvAcquiredResources;

        event _IDAMEvents_EvDemoTimeoutEventHandler EvDemoTimeout;
    }
}
