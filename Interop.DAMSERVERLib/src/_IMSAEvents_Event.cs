/*
 * Lists the seven _IMSAEvents notifications as add_ and remove_ method pairs, not C# events, so
 * callers invoke add_EvLinkLost(handler) and the others directly rather than using +=. The MSA
 * coclass interface and MSAClass both implement it, and its ComEventInterface attribute binds it
 * to the COM source interface.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed face of the _IMSAEvents connection point. Each add advises one sink through
    /// _IMSAEvents_EventProvider; each remove unadvises the first sink with an equal delegate.
    /// </summary>
    [ComEventInterface(typeof(_IMSAEvents), typeof(_IMSAEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMSAEvents_Event
    {
        /// <summary>
        /// Methods come in add_ and remove_ pairs, in the same order as MSAClass declares them.
        /// </summary>
        void add_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate);
        void remove_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate);
        /// <summary>
        /// Its handler type differs from the DAM EvLinkLost handler, so one delegate instance
        /// cannot serve both.
        /// </summary>
        void add_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate);
        void remove_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate);
        void add_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate);
        void remove_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate);
        void add_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate);
        void remove_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate);
        void add_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate);
        void remove_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate);
        void add_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate);
        void remove_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate);
        void add_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate);
        void remove_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate);
    }
}
