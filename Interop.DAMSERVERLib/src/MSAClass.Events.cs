/*
 * Gives the MSAClass coclass the add_ and remove_ methods for seven _IMSAEvents notifications,
 * from EvStartConnectionResult through EvNewRvdData. Every body is extern and InternalCall, so the
 * runtime supplies it. Each add_ takes a delegate of that notification's own handler type, and its
 * remove_ needs an equal delegate.
 */
namespace DAMSERVERLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class MSAClass
    {
        /// <summary>
        /// Event subscription of the coclass. The runtime routes these to an
        /// _IMSAEvents_EventProvider built on the COM object's connection points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate);

        /// <summary>
        /// Matches by delegate equality, meaning the same method on the same target, so pass the
        /// delegate given to add_EvStartConnectionResult or one equal to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate);

        /// <summary>
        /// This EvLinkLost belongs to _IMSAEvents and has its own handler type, distinct from the
        /// event of the same name on DAMClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate);

        /// <summary>
        /// Each add_ advises one more sink, so a handler added twice runs twice per download
        /// progress notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate);
    }
}
