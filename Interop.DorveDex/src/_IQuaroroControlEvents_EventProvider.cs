/*
 * Connects a COM object's outgoing event interface to .NET delegates. The first subscription asks
 * the object's connection point container for one connection point, and each add method then
 * registers a new sink helper with Advise and stores it, with its cookie and delegate, in a shared
 * list. Each remove method finds the first helper holding an equal delegate for its event,
 * unregisters it with Unadvise and drops it from the list. When the list held one helper before a
 * removal, the connection point is released and both fields are cleared, so the next add starts
 * over through Init. The add and remove methods all lock on this instance, so they run one at a
 * time.
 */
#pragma warning disable CS0108
namespace DorveDex {
    using System.Runtime.InteropServices;

    internal sealed partial class _IQuaroroControlEvents_EventProvider : _IQuaroroControlEvents_Event, System.IDisposable {
        /// <summary>
        /// Set by the constructor and never cleared by the code here; Init reads it each time the
        /// connection point has to be looked up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in subscription order. It is null before the
        /// first add and again after the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; the add methods test this field, not the list, to decide
        /// whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called under the lock by an add method that found no connection point. It replaces the
        /// helper list with an empty one, which matches the rule that the list is nulled whenever
        /// the connection point is.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The sixteen bytes form the interface identifier that is passed by reference to
            // FindConnectionPoint below.
            System.Guid tempGuid = new System.Guid(new byte[] {
                0xc1, 0x9a, 0xf9, 0x39, 0x2e, 0xe6, 0xbf, 0x45,
                0x9f, 0x9e, 0xc2, 0xfc, 0x96, 0x18, 0xbc, 0xde});
            // If this call throws, the exception leaves the calling add method, the finally block
            // there still releases the lock, and m_ConnectionPoint stays null so a later add tries
            // again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh list is needed here because the remove methods set the list to null at the
            // same time as they release the connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call subscribes separately, even for a delegate that was already added, so adding
        /// the same handler twice gives two helpers with two cookies, and two removes are needed to
        /// drop both.
        /// </summary>
        public void add_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler eventHandler) {
            // Locks on the provider object itself, so all add and remove methods on this instance
            // are serialized.
            System.Threading.Monitor.Enter(this);
            try {
                // Connecting lazily means the COM object is not asked for a connection point until
                // someone subscribes.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // One helper per subscription; only this event's delegate field is set on it
                // below.
                _IQuaroroControlEvents_SinkHelper helper = new _IQuaroroControlEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM object and returns the cookie that Unadvise
                // later needs. If Advise throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                // Kept on the helper because the remove methods read the cookie from it when they
                // unregister.
                helper.m_dwCookie = cookie;
                helper.m_RouterStatusChangedDelegate = eventHandler;
                // Added only after Advise returned, so each helper in the list has a registration
                // with a cookie to undo.
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // Releasing in finally keeps the lock from staying held when Init or Advise
                // throws.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first helper in list order whose
        /// RouterStatusChanged delegate equals the argument. A handler that was never added, or a
        /// call after all helpers are gone, changes nothing.
        /// </summary>
        public void remove_RouterStatusChanged(_IQuaroroControlEvents_RouterStatusChangedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Null here means no connection point is held, so there is nothing to unregister.
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    // The count is read once before any removal; the loop breaks right after a
                    // removal, so the shortened list is never indexed with this count.
                    int counter = m_aEventSinkHelpers.Count;
                    if ((0 < counter)) {
                        do {
                            _IQuaroroControlEvents_SinkHelper helper = ((_IQuaroroControlEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            // Delegate equality compares target and method, so a new delegate
                            // built from the same method and object matches the one passed to add.
                            if (((helper.m_RouterStatusChangedDelegate != null)
                                        && helper.m_RouterStatusChangedDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                // Uses the cookie saved by the matching add call to end that one
                                // registration with the COM object.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // counter holds the count from before RemoveAt, so 1 means the
                                // list is now empty. Example: with three helpers and a match at
                                // index 1, the loop checks index 0, removes index 1, sees counter
                                // 3 and keeps the connection point.
                                if ((counter == 1)) {
                                    // Decrements the runtime wrapper's reference on the connection
                                    // point once no subscriber remains; the container field is
                                    // kept for a later Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Both fields are cleared together so the next add sees a null
                                    // connection point and rebuilds the list in Init.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match, so one call undoes one add.
                                break;
                            }
                            helperIndex = (helperIndex + 1);
                        }
                        while ((helperIndex < counter));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_RouterStatusChanged, filling the RoutingOperationCompleted delegate;
        /// subscriptions to every event share one connection point and one helper list.
        /// </summary>
        public void add_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IQuaroroControlEvents_SinkHelper helper = new _IQuaroroControlEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_RoutingOperationCompletedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the RoutingOperationCompleted delegate. The last-helper check counts helpers
        /// of all events, so the connection point is released only when no subscription of any kind
        /// is left.
        /// </summary>
        public void remove_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int counter = m_aEventSinkHelpers.Count;
                    if ((0 < counter)) {
                        do {
                            _IQuaroroControlEvents_SinkHelper helper = ((_IQuaroroControlEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((helper.m_RoutingOperationCompletedDelegate != null)
                                        && helper.m_RoutingOperationCompletedDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((counter == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIndex = (helperIndex + 1);
                        }
                        while ((helperIndex < counter));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add methods, storing the handler in the ConfirmationReceived
        /// slot of a new helper.
        /// </summary>
        public void add_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IQuaroroControlEvents_SinkHelper helper = new _IQuaroroControlEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ConfirmationReceivedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose ConfirmationReceived delegate equals the argument,
        /// releasing the connection point if it was the last helper of any event.
        /// </summary>
        public void remove_ConfirmationReceived(_IQuaroroControlEvents_ConfirmationReceivedEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int counter = m_aEventSinkHelpers.Count;
                    if ((0 < counter)) {
                        do {
                            _IQuaroroControlEvents_SinkHelper helper = ((_IQuaroroControlEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((helper.m_ConfirmationReceivedDelegate != null)
                                        && helper.m_ConfirmationReceivedDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((counter == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIndex = (helperIndex + 1);
                        }
                        while ((helperIndex < counter));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add methods, storing the handler in the NotificationToHost slot
        /// of a new helper.
        /// </summary>
        public void add_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IQuaroroControlEvents_SinkHelper helper = new _IQuaroroControlEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NotificationToHostDelegate = eventHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose NotificationToHost delegate equals the argument, with the
        /// same last-helper release.
        /// </summary>
        public void remove_NotificationToHost(_IQuaroroControlEvents_NotificationToHostEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int counter = m_aEventSinkHelpers.Count;
                    if ((0 < counter)) {
                        do {
                            _IQuaroroControlEvents_SinkHelper helper = ((_IQuaroroControlEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((helper.m_NotificationToHostDelegate != null)
                                        && helper.m_NotificationToHostDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((counter == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIndex = (helperIndex + 1);
                        }
                        while ((helperIndex < counter));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add methods, storing the handler in the EmailLock slot of a new
        /// helper.
        /// </summary>
        public void add_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IQuaroroControlEvents_SinkHelper helper = new _IQuaroroControlEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EmailLockDelegate = eventHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose EmailLock delegate equals the argument, with the same
        /// last-helper release.
        /// </summary>
        public void remove_EmailLock(_IQuaroroControlEvents_EmailLockEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int helperIndex = 0;
                    int counter = m_aEventSinkHelpers.Count;
                    if ((0 < counter)) {
                        do {
                            _IQuaroroControlEvents_SinkHelper helper = ((_IQuaroroControlEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                            if (((helper.m_EmailLockDelegate != null)
                                        && helper.m_EmailLockDelegate.Equals(eventHandler))) {
                                m_aEventSinkHelpers.RemoveAt(helperIndex);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((counter == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperIndex = (helperIndex + 1);
                        }
                        while ((helperIndex < counter));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer; no connection point is requested until the first add.
        /// </summary>
        public _IQuaroroControlEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        public void Dispose() {
            // C# code cannot call Finalize directly, so it is looked up on object and invoked on
            // this instance through reflection.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Keeps the garbage collector from running finalization again after Dispose has done
            // it.
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore CS0108
