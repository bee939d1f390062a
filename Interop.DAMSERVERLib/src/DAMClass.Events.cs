namespace DAMSERVERLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class DAMClass
    {
        /// <summary>
        /// Events of the _IDAMEvents source interface. The runtime routes each subscription to a
        /// _IDAMEvents_EventProvider built on the COM object's connection points.
        /// </summary>
        public virtual extern event _IDAMEvents_EvLinkLostEventHandler EvLinkLost;

        public virtual extern event _IDAMEvents_EvNetworkInterfaceFoundEventHandler EvNetworkInterfaceFound;

        public virtual extern event _IDAMEvents_EvSearchNetworkInterfaceEndEventHandler EvSearchNetworkInterfaceEnd;

        public virtual extern event _IDAMEvents_EvInstrumentEventHandler EvInstrument;

        public virtual extern event _IDAMEvents_EvScanInstrumentsEndEventHandler EvScanInstrumentsEnd;

        public virtual extern event _IDAMEvents_Pe01EventHandler Pe01;

        public virtual extern event _IDAMEvents_EvNetworkCommandFailureEventHandler EvNetworkCommandFailure;

        public virtual extern event _IDAMEvents_EvAcquiredResourcesEventHandler EvAcquiredResources;

        public virtual extern event _IDAMEvents_EvDemoTimeoutEventHandler EvDemoTimeout;
    }
}
