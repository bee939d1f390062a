/*
 * Bridges COM connection-point events to .NET delegates, and declares a COM-imported class whose
 * methods forward to a COM server. The event provider wraps an object that must implement
 * IConnectionPointContainer. The first add_ call looks up one connection point; every add_ call
 * then creates a sink helper, registers it with Advise, and keeps it with its cookie and delegate
 * in a shared list. Each remove_ call finds the first helper holding an equal delegate for its
 * event and unregisters it; when the last helper goes, it releases the connection point so that a
 * later add_ starts over. All add and remove calls lock on the provider instance, and warning 1591
 * (missing XML documentation on public members) is turned off for the file.
 */
#pragma warning disable 1591

namespace DAMSERVERLib {

    internal sealed partial class _IMSAEvents_EventProvider : _IMSAEvents_Event, System.IDisposable {
        /// <summary>
        /// Set once by the constructor and never cleared, so Init can run again after the
        /// connection point has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper for each successful add_ call across all seven events. It is null
        /// before the first add_ and again after the last helper is removed, which is why the
        /// remove_ methods test it before use.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs, and null again after the last remove_. The add_ methods use this
        /// null check to decide whether Init is needed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID built
        /// below, then starts a new, empty helper list. It is only called from an add_ method while
        /// that method holds the instance lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The sixteen bytes go through the Guid(byte[]) constructor, which reads the first
            // three groups in little-endian order. They therefore do not appear in the same order
            // in the Guid's text form.
            System.Guid tmp = new System.Guid(new byte[] { 131, 71, 118, 9, 71, 189, 7, 69, 131, 2, 196, 10, 161, 243, 243, 182 });
            // FindConnectionPoint raises an exception through COM interop if the container does
            // not offer this interface. In that case m_ConnectionPoint stays null, the helper list
            // is left as it was, and the calling add_ propagates the exception.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a start-connection handler. Each call creates its own sink and Advise
        /// registration, so adding the same delegate twice gives two registrations, each removable
        /// by one remove_ call.
        /// </summary>
        public void add_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate) {
            // Locking on this serializes every add_ and remove_ call on the same provider, so
            // Init, Advise and the list changes never interleave between threads.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    // Runs on the first subscription and again after a remove_ has released the
                    // connection point. For example, the sequence add, remove, add calls Init
                    // twice.
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is stored. If it throws, the helper is dropped and
                // never added to the list, while the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                // The cookie is kept on the helper because Unadvise in the matching remove_ needs
                // it to end exactly this registration.
                tmp.m_dwCookie = cookie;
                // Only this one delegate field is set on the helper. The remove_ methods of the
                // other events test their own field for null and therefore pass over it.
                tmp.m_EvStartConnectionResultDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose start-connection delegate equals the argument.
        /// Nothing happens if the list is null, is empty, or holds no equal delegate.
        /// </summary>
        public void remove_EvStartConnectionResult(_IMSAEvents_EvStartConnectionResultEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read before any removal, so it still includes the helper about
                    // to be removed; the last-helper test below relies on that.
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals compares target and method, and invocation lists for
                            // combined delegates. A new delegate built from the same method and
                            // object therefore matches one added earlier.
                            if (((helper.m_EvStartConnectionResultDelegate != null) && (helper.m_EvStartConnectionResultDelegate.Equals(eventDelegate) != false))) {
                                // Removing from the list and then breaking at once keeps the index
                                // from running past the shortened list.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with helpers for two events, helperCount is 2 and the
                                // connection point stays open. Removing the remaining helper gives
                                // helperCount 1, so the point is released and both fields go to
                                // null. The test counts every event's helpers, not just this
                                // event's.
                                if ((helperCount <= 1)) {
                                    // ReleaseComObject drops the runtime wrapper's reference to
                                    // the connection point. The container in
                                    // m_ConnectionPointContainer is kept, so the next add_ can
                                    // look the point up again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Helpers for different events share one list and one connection point. Subscribing here
        /// after a start-connection handler adds a second helper and Advise registration without
        /// calling Init again.
        /// </summary>
        public void add_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                // Each Advise call hands the connection point a distinct sink object, so each
                // subscription receives its own cookie.
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvLinkLostDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches all helpers in list order, not only link-lost ones; helpers of other events are
        /// skipped because their link-lost field is null.
        /// </summary>
        public void remove_EvLinkLost(_IMSAEvents_EvLinkLostEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // If the same link-lost delegate was added twice, one call removes
                            // only the earlier helper, and a second call is needed for the other.
                            if (((helper.m_EvLinkLostDelegate != null) && (helper.m_EvLinkLostDelegate.Equals(eventDelegate) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Because helperCount covers every event's helpers, removing the
                                // last link-lost handler while other handlers remain keeps the
                                // connection point open.
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adding a null delegate still creates and advises a helper. No remove_ call can match it
        /// later, because each remove_ skips helpers whose field is null.
        /// </summary>
        public void add_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvDownLoadInProgressDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes one download-in-progress handler, using the same match, Unadvise and
        /// release steps as the other remove_ methods.
        /// </summary>
        public void remove_EvDownLoadInProgress(_IMSAEvents_EvDownLoadInProgressEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_EvDownLoadInProgressDelegate != null) && (helper.m_EvDownLoadInProgressDelegate.Equals(eventDelegate) != false))) {
                                // The helper leaves the list before Unadvise. If Unadvise throws,
                                // the helper is already gone from the list, and the exception
                                // leaves the method after the lock is released.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the delegate in the download-failure field of a fresh helper. The order of the
        /// shared list is the order of add_ calls across all events.
        /// </summary>
        public void add_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvDownLoadFailureDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes one download-failure handler; an unknown delegate leaves the list and the
        /// connection point unchanged.
        /// </summary>
        public void remove_EvDownLoadFailure(_IMSAEvents_EvDownLoadFailureEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A non-matching delegate lets the loop run up to helperCount and exit
                            // without touching the list or calling Unadvise.
                            if (((helper.m_EvDownLoadFailureDelegate != null) && (helper.m_EvDownLoadFailureDelegate.Equals(eventDelegate) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a new-data handler under the same lock and lazy Init as the other add_
        /// methods.
        /// </summary>
        public void add_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvNewDataAvailableDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose new-data delegate equals the argument.
        /// </summary>
        public void remove_EvNewDataAvailable(_IMSAEvents_EvNewDataAvailableEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_EvNewDataAvailableDelegate != null) && (helper.m_EvNewDataAvailableDelegate.Equals(eventDelegate) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only a match reaches this test, and the loop runs only when
                                // helperCount is above 0, so helperCount here is at least 1 and
                                // equals 1 only for the sole remaining helper.
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a new-alarms handler; its helper joins the same list as the helpers of every
        /// other event.
        /// </summary>
        public void add_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvNewAlarmsAvailableDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose new-alarms delegate equals the argument.
        /// </summary>
        public void remove_EvNewAlarmsAvailable(_IMSAEvents_EvNewAlarmsAvailableEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_EvNewAlarmsAvailableDelegate != null) && (helper.m_EvNewAlarmsAvailableDelegate.Equals(eventDelegate) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // The list is empty at this point, since it held one helper
                                    // before RemoveAt. Setting it to null makes later remove_
                                    // calls return at once.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler for the EvNewRvdData event through a fresh helper and Advise
        /// registration.
        /// </summary>
        public void add_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IMSAEvents_SinkHelper tmp = new _IMSAEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(tmp, out cookie);
                tmp.m_dwCookie = cookie;
                tmp.m_EvNewRvdDataDelegate = eventDelegate;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose EvNewRvdData delegate equals the argument.
        /// </summary>
        public void remove_EvNewRvdData(_IMSAEvents_EvNewRvdDataEventHandler eventDelegate) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < helperCount)) {
                        do  {
                            _IMSAEvents_SinkHelper helper = ((_IMSAEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_EvNewRvdDataDelegate != null) && (helper.m_EvNewRvdDataDelegate.Equals(eventDelegate) != false))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((helperCount <= 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // From here on, remove_ calls do nothing until an add_ runs
                                    // Init again and creates a new list.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < helperCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Casts the given object at construction, so an object that does not implement
        /// IConnectionPointContainer makes the constructor throw InvalidCastException. No
        /// connection point is looked up until the first add_.
        /// </summary>
        public _IMSAEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            // Invoking object's Finalize through reflection dispatches virtually, so whichever
            // finalizer the runtime type has runs now. SuppressFinalize then stops the garbage
            // collector from running it a second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    // This class is a class for calling DAM methods. 
    [System.Runtime.InteropServices.ComSourceInterfaces("DAMSERVERLib._IDAMEvents\0\0")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("087F6584-171D-4237-8051-22BC2DB2A435")]
    public partial class DAMClass : IDAM, DAM, _IDAMEvents_Event {

        /// <summary>
        /// Every member below is extern with InternalCall and has no managed body. The runtime's
        /// COM interop routes each call to the COM object created for the class GUID, and a failing
        /// HRESULT surfaces as an exception. DispId gives the dispatch ID used when a member is
        /// reached through IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void stop();

        /// <summary>
        /// ports goes in and handles comes out as SAFEARRAYs. The signature does not fix their
        /// element types, so callers must cast elements at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SearchNetworkInterface([System.Runtime.InteropServices.In] ref System.Array ports, out System.Array handles);

        /// <summary>
        /// fromaddr and toaddr are int here, while most other members take an address as a byte,
        /// which limits those addresses to 0 through 255.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ScanNetwork(int handle, int fromaddr, int toaddr);

        /// <summary>
        /// info is passed by reference. The struct is marshalled to the server, and any changes the
        /// server makes are copied back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddInstrument(int handle, ref UDTInstrumentInfo info);

        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetInstrumentsList(int handle);

        /// <summary>
        /// address is a byte, so only values 0 through 255 can be passed; start and interval are
        /// plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Pm02(int handle, byte address, int start, int interval);

        /// <summary>
        /// Same handle and byte address pair as Pm02, followed by two int arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Pm01(int handle, byte address, int button, int press);

        /// <summary>
        /// Returns six separate arrays from one call, each a SAFEARRAY whose element type is set by
        /// the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIoConfiguration([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte addr, out System.Array digin, out System.Array anin, out System.Array um, out System.Array mult, out System.Array alarms, out System.Array states);

        /// <summary>
        /// Takes only the handle; this and the other handle-only members pass no extra data to the
        /// server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveInterface(int handle);

        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartAcquisition(int handle);

        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopAcquisition(int handle);

        /// <summary>
        /// Shares its signature with GetResourcesValueSync, which has the next dispatch ID; restype
        /// selects a value of the DAM_RESOURCE_TYPE enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetResourcesValue([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte addr, [System.Runtime.InteropServices.In] DAM_RESOURCE_TYPE restype, out System.Array values);

        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetResourcesValueSync([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte addr, [System.Runtime.InteropServices.In] DAM_RESOURCE_TYPE restype, out System.Array values);

        /// <summary>
        /// cmd is a DAM_NETWORK_COMMAND enum value, passed with the byte address and an int mode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NetworkCommand(int handle, byte address, DAM_NETWORK_COMMAND cmd, int mode);

        /// <summary>
        /// The only member taking no handle; it returns the handles array as its sole output.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNetworksList(out System.Array handles);

        /// <summary>
        /// MarshalAs declares info a SAFEARRAY of VT_RECORD elements of UDTInstrumentInfo, so the
        /// array passed or returned must hold that struct type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInstrumentsList(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTInstrumentInfo))] ref System.Array info);

        /// <summary>
        /// Returns a plain int directly, unlike the members that report results through out
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetAcquisitionState([System.Runtime.InteropServices.In] int handle);

        /// <summary>
        /// The array must hold UDTResourceDefinition records, marshalled as VT_RECORD elements;
        /// oper picks a DAM_RES_OPER value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AcquisitionConfig([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] DAM_RES_OPER oper, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTResourceDefinition))] ref System.Array info);

        /// <summary>
        /// [In] and [Out] on a ref struct make it travel to the server and back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetProtectionInfo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref UDTProtectionInfo info);

        /// <summary>
        /// name and description come back as BSTRs converted to .NET strings. The DAM_RETURN_CODE
        /// result is the method's own return value, separate from the HRESULT that interop turns
        /// into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE GetModelInfo([System.Runtime.InteropServices.In] ref UDTTargetModel target, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string description, out System.Array groups);

        /// <summary>
        /// parameters is out only, so the server builds the UDTParamInfo record array and the
        /// caller need not supply one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE GetParametersInfo([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] ref UDTTargetModel target, [System.Runtime.InteropServices.In] int group, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(UDTParamInfo))] out System.Array parameters);

        /// <summary>
        /// MarshalAs Struct marshals value as a VARIANT, so it can carry any variant-compatible
        /// type in and out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE ReadSingleParameter([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] ref UDTInstrumentInfo target, [System.Runtime.InteropServices.In] int id_param, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object value);

        /// <summary>
        /// value goes in as a VARIANT, and whatever the server leaves in it is copied back into the
        /// caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE WriteSingleParameter([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] ref UDTInstrumentInfo target, [System.Runtime.InteropServices.In] int id_param, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object value);

        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopScanInstruments([System.Runtime.InteropServices.In] int handle);

        /// <summary>
        /// Four inputs and no outputs; donum and on are plain ints next to the byte address.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Pm03([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte address, [System.Runtime.InteropServices.In] int donum, [System.Runtime.InteropServices.In] int on);

        /// <summary>
        /// The [In][Out] ref int lets the server overwrite the caller's variable, alongside the
        /// returned code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE GetSerialCodeFromHandle([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int serialnumber);

        /// <summary>
        /// Mirrors GetSerialCodeFromHandle with the roles swapped: the serial code goes in and the
        /// handle variable is overwritten.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DAM_RETURN_CODE GetHandleFromSerialCode([System.Runtime.InteropServices.In] int serialcode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref int handle);

        /// <summary>
        /// strValue is marshalled as a BSTR and sent with the DAM_COMMAND_EXT value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NetworkCommandExt([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte addr, [System.Runtime.InteropServices.In] DAM_COMMAND_EXT cmd, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strValue);

        /// <summary>
        /// cmdList comes back as a SAFEARRAY filled by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNetworkCommandExt([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte addr, out System.Array cmdList);

        /// <summary>
        /// Returns retry as an int and factors as an array for the given DAM_INT_COMMPAR_PROFILE.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetCommParProfile([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] DAM_INT_COMMPAR_PROFILE profile, out int retry, out System.Array factors);

        /// <summary>
        /// Takes the same retry and factors pair that GetCommParProfile returns, with factors
        /// passed by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCommParProfile([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] DAM_INT_COMMPAR_PROFILE profile, [System.Runtime.InteropServices.In] int retry, [System.Runtime.InteropServices.In] ref System.Array factors);

        /// <summary>
        /// profile is out only, so the server sets the enum value for the handle.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSessionCommParProfile([System.Runtime.InteropServices.In] int handle, out DAM_INT_COMMPAR_PROFILE profile);

        /// <summary>
        /// Sends a profile value of the same enum that GetSessionCommParProfile returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSessionCommParProfile([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] DAM_INT_COMMPAR_PROFILE profile);

        /// <summary>
        /// Like GetCommParProfile, but keyed by handle and byte address instead of a profile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInstrumentCommPar([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte address, out int retry, out System.Array factors);

        /// <summary>
        /// Takes the retry and factors pair that GetInstrumentCommPar returns, for one handle and
        /// byte address.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInstrumentCommPar([System.Runtime.InteropServices.In] int handle, [System.Runtime.InteropServices.In] byte address, [System.Runtime.InteropServices.In] int retry, [System.Runtime.InteropServices.In] ref System.Array factors);
    }
}
