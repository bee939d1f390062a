namespace DorveDex
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// EventProvider class is used to invoke events.
    /// </summary>
    sealed internal partial class _ISmsEvents_EventProvider : _ISmsEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Wraps one connection point container. Every delegate added gets its own sink helper and
        /// Advise cookie, which stay in m_aEventSinkHelpers until the delegate is removed.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised on m_ConnectionPoint. This is null exactly when
        /// m_ConnectionPoint is null.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called on first handler registration to get IID of the event interface
        /// and retrieve corresponding connection point from provided
        /// connection point container.
        /// </summary>
        /// <returns>void</returns>
        void Init() 
        {
            #region USED VARIABLES
              IConnectionPoint iConnectionPoint = null;
              // Interface ID of the event interface whose connection point is requested.
              System.Guid EVENT_IID;
              EVENT_IID = new System.Guid(new byte[] {0x3f,0x2f,0x6c,0x10,0x1e,0x9c,0xbd,0x4b,0x8a,0x4a,0x4c,0x4e,0x39,0xd4,0xd1,0xa3});
              // FindConnectionPoint throws a COMException if the container has no connection point
              // for this interface ID. The fields are then left unchanged.
              m_ConnectionPointContainer.FindConnectionPoint(ref EVENT_IID, out iConnectionPoint);
              m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
              // A fresh list is created on every Init, so the list and the connection point are
              // non-null together and null together.
              m_aEventSinkHelpers = new ArrayList();

            #endregion;
		}
        /// <summary>
        /// Registers event hander for 'EvCompleted'. From this moment client gain
        /// ability to recieve events.
        /// </summary>
        /// <param name="PassedDelegate">Delegate that holds event handler.</param>
        /// <returns>void</returns>
        public void add_EvCompleted(_ISmsEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _ISmsEvents_SinkHelper pEvCompletedSink;
              int iCookie;
              // Locking on this serializes add and remove on this provider. Init therefore runs
              // once per connected period, and the list is never changed concurrently. Any other
              // code that locks on the provider object contends for the same lock.
              System.Threading.Monitor.Enter(this);
              try
              {
                // Null means no handler is connected: either none was ever added, or the last one
                // was removed and the connection point released.
                if(m_ConnectionPoint == null)
                {
                    this.Init();
                }
                pEvCompletedSink = new _ISmsEvents_SinkHelper();
                iCookie = 0;
                // Every registration advises a new sink, so adding the same delegate twice creates
                // two connections and two callbacks per event.
                m_ConnectionPoint.Advise(pEvCompletedSink,out iCookie);
                // The cookie is kept on the sink because Unadvise needs exactly this value to
                // disconnect this sink and no other.
                pEvCompletedSink.m_dwCookie = iCookie;
                pEvCompletedSink.m_EvCompletedDelegate = PassedDelegate;
                // The sink is recorded only after Advise succeeds. If Advise throws, nothing is
                // recorded and the finally block still releases the lock.
                m_aEventSinkHelpers.Add(pEvCompletedSink);
              }
              finally
              {
                  System.Threading.Monitor.Exit(this);
              }

            #endregion
		}
        /// <summary>
        /// Removes specified event handler. From this moment client will unable to recieve
        /// any messages for this event.
        /// </summary>
        /// <param name="PassedDelegate">Event handler that will be unregistered.</param>
        /// <returns>void</returns>
		public void remove_EvCompleted(_ISmsEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _ISmsEvents_SinkHelper pEvCompletedSink;
              int iCounter,iEventCount;
              System.Threading.Monitor.Enter(this);
              try
              {
                // A null list means nothing is registered. Removing in that state, or removing a
                // delegate that was never added, does nothing.
                if(m_aEventSinkHelpers != null)
                {
                    iEventCount = m_aEventSinkHelpers.Count;
                    for(iCounter=0;iCounter<iEventCount;iCounter++)
                    {
                        pEvCompletedSink = (_ISmsEvents_SinkHelper) m_aEventSinkHelpers[iCounter];
                        // Delegate.Equals compares target and method, so a newly created delegate
                        // for the same method on the same object still matches this registration.
                        if((pEvCompletedSink.m_EvCompletedDelegate != null) && (pEvCompletedSink.m_EvCompletedDelegate.Equals(PassedDelegate)))
                        {
                            // The sink leaves the list before Unadvise is called. If Unadvise
                            // throws, the sink is already untracked, and the finally block still
                            // releases the lock.
                            m_aEventSinkHelpers.RemoveAt(iCounter);
                            m_ConnectionPoint.Unadvise(pEvCompletedSink.m_dwCookie);
                            // iEventCount was read before RemoveAt, so a value below 2 means the
                            // sink just removed was the only one. The connection point is then
                            // released and both fields are cleared, so the next add calls Init
                            // again. With a count of 1 the connection point is released; with a
                            // count of 3 the list keeps 2 sinks and the connection stays.
                            if(iEventCount < 2)
                            {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point. The field is nulled next so the released
                                // wrapper is not used again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stop at the first match because the list has shrunk and iEventCount
                            // no longer bounds it. If the same delegate was added twice, each call
                            // removes only one of its sinks.
                            break;
                        }
                    }
                }
              }
              finally
              {
                System.Threading.Monitor.Exit(this);
              }
            #endregion
		}
        /// <summary>
        /// This class constructor takes one parameter that is a connection point container.
        /// </summary>
        /// <param name="ConnectionPointContainer">
        /// EventProvider required one and only one parameter - 
        /// connection point container. The connection point itself is
        /// retrieved when the first event handler is registered.
        /// </param>
		public _ISmsEvents_EventProvider(System.Object ConnectionPointContainer)
		{
		    // The cast throws InvalidCastException if the object is not a connection point
		    // container. No connection point is requested until the first add.
		    m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
		}
        /// <summary>
        /// Disconnects from connection point.
        /// </summary>
        /// <returns>void</returns>
		public void Dispose()
		{
            // SuppressFinalize takes the object off the finalization queue so the finalizer does
            // not also run later. It comes after the call, so if the call throws the object stays
            // registered for finalization.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EventProvider class is used to invoke events.
    /// </summary>
    sealed internal partial class _IConfigEvents_EventProvider : _IConfigEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same scheme as the SMS provider: one sink and one cookie per added delegate, with list
        /// and connection point created and cleared together.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called on first handler registration to get IID of the event interface
        /// and retrieve corresponding connection point from provided
        /// connection point container.
        /// </summary>
        /// <returns>void</returns>
        void Init() 
        {
            #region USED VARIABLES
              IConnectionPoint iConnectionPoint = null;
              System.Guid EVENT_IID;
              EVENT_IID = new System.Guid(new byte[] {0x2f,0xbe,0x12,0x12,0x12,0xfe,0x43,0x48,0x84,0xa2,0xba,0x78,0x6f,0x87,0xb,0x25});
              m_ConnectionPointContainer.FindConnectionPoint(ref EVENT_IID, out iConnectionPoint);
              m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
              m_aEventSinkHelpers = new ArrayList();

            #endregion;
		}
        /// <summary>
        /// Registers event hander for 'EvAutodetectCompleted'. From this moment client gain
        /// ability to recieve events.
        /// </summary>
        /// <param name="PassedDelegate">Delegate that holds event handler.</param>
        /// <returns>void</returns>
        public void add_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IConfigEvents_SinkHelper pEvAutodetectCompletedSink;
              int iCookie;
              System.Threading.Monitor.Enter(this);
              try
              {
                // Null means no handler is connected, so the connection point is fetched again
                // before advising.
                if(m_ConnectionPoint == null)
                {
                    this.Init();
                }
                pEvAutodetectCompletedSink = new _IConfigEvents_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(pEvAutodetectCompletedSink,out iCookie);
                // The cookie is stored so Unadvise can later disconnect exactly this sink.
                pEvAutodetectCompletedSink.m_dwCookie = iCookie;
                pEvAutodetectCompletedSink.m_EvAutodetectCompletedDelegate = PassedDelegate;
                m_aEventSinkHelpers.Add(pEvAutodetectCompletedSink);
              }
              finally
              {
                  System.Threading.Monitor.Exit(this);
              }

            #endregion
		}
        /// <summary>
        /// Removes specified event handler. From this moment client will unable to recieve
        /// any messages for this event.
        /// </summary>
        /// <param name="PassedDelegate">Event handler that will be unregistered.</param>
        /// <returns>void</returns>
		public void remove_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IConfigEvents_SinkHelper pEvAutodetectCompletedSink;
              int iCounter,iEventCount;
              System.Threading.Monitor.Enter(this);
              try
              {
                if(m_aEventSinkHelpers != null)
                {
                    iEventCount = m_aEventSinkHelpers.Count;
                    for(iCounter=0;iCounter<iEventCount;iCounter++)
                    {
                        pEvAutodetectCompletedSink = (_IConfigEvents_SinkHelper) m_aEventSinkHelpers[iCounter];
                        if((pEvAutodetectCompletedSink.m_EvAutodetectCompletedDelegate != null) && (pEvAutodetectCompletedSink.m_EvAutodetectCompletedDelegate.Equals(PassedDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iCounter);
                            m_ConnectionPoint.Unadvise(pEvAutodetectCompletedSink.m_dwCookie);
                            // The count was taken before RemoveAt, so below 2 means the list is
                            // now empty and the connection point can be released.
                            if(iEventCount < 2)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed, and the stale iEventCount
                            // must not drive further indexing.
                            break;
                        }
                    }
                }
              }
              finally
              {
                System.Threading.Monitor.Exit(this);
              }
            #endregion
		}
        /// <summary>
        /// This class constructor takes one parameter that is a connection point container.
        /// </summary>
        /// <param name="ConnectionPointContainer">
        /// EventProvider required one and only one parameter - 
        /// connection point container. The connection point itself is
        /// retrieved when the first event handler is registered.
        /// </param>
		public _IConfigEvents_EventProvider(System.Object ConnectionPointContainer)
		{
		    // Throws InvalidCastException if the argument is not a connection point container.
		    m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
		}
        /// <summary>
        /// Disconnects from connection point.
        /// </summary>
        /// <returns>void</returns>
		public void Dispose()
		{
            // Cleanup runs here directly; SuppressFinalize then keeps the finalizer from running
            // it again.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EventProvider class is used to invoke events.
    /// </summary>
    sealed internal partial class _IInitEvents_EventProvider : _IInitEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the container given to the constructor; the connection point and sink list are
        /// filled by Init.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called to get IID of the event interface
        /// and retrieve corresponding connection point from provided
        /// connection point container.
        /// </summary>
        /// <returns>void</returns>
        void Init() 
        {
            #region USED VARIABLES
              IConnectionPoint iConnectionPoint = null;
              System.Guid EVENT_IID;
              EVENT_IID = new System.Guid(new byte[] {0x56,0x9a,0xb6,0x22,0x42,0xa8,0x7,0x4b,0xb5,0x79,0x49,0x31,0x4a,0x69,0xf,0x17});
              m_ConnectionPointContainer.FindConnectionPoint(ref EVENT_IID, out iConnectionPoint);
              m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
              // Creates an empty sink list alongside the connection point, keeping both set
              // together.
              m_aEventSinkHelpers = new ArrayList();

            #endregion;
		}
        /// <summary>
        /// This class constructor takes one parameter that is a connection point container.
        /// </summary>
        /// <param name="ConnectionPointContainer">
        /// EventProvider required one and only one parameter - 
        /// connection point container.
        /// </param>
		public _IInitEvents_EventProvider(System.Object ConnectionPointContainer)
		{
		    // Throws InvalidCastException if the argument is not a connection point container.
		    m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
		}
        /// <summary>
        /// Disconnects from connection point.
        /// </summary>
        /// <returns>void</returns>
		public void Dispose()
		{
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EventProvider class is used to invoke events.
    /// </summary>
    sealed internal partial class _IEMailEvents_EventProvider : _IEMailEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Both EvCompleted and EvMailLock sinks share this one list and one connection point. The
        /// connection point is released only when the last sink of either kind is removed.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called on first handler registration to get IID of the event interface
        /// and retrieve corresponding connection point from provided
        /// connection point container.
        /// </summary>
        /// <returns>void</returns>
        void Init() 
        {
            #region USED VARIABLES
              IConnectionPoint iConnectionPoint = null;
              System.Guid EVENT_IID;
              EVENT_IID = new System.Guid(new byte[] {0x5b,0x2f,0x63,0x74,0xe3,0xe2,0xd5,0x4f,0xb1,0x37,0xba,0x50,0xfa,0x5f,0x8,0x4b});
              m_ConnectionPointContainer.FindConnectionPoint(ref EVENT_IID, out iConnectionPoint);
              m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
              m_aEventSinkHelpers = new ArrayList();

            #endregion;
		}
        /// <summary>
        /// Registers event hander for 'EvCompleted'. From this moment client gain
        /// ability to recieve events.
        /// </summary>
        /// <param name="PassedDelegate">Delegate that holds event handler.</param>
        /// <returns>void</returns>
        public void add_EvCompleted(_IEMailEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IEMailEvents_SinkHelper pEvCompletedSink;
              int iCookie;
              System.Threading.Monitor.Enter(this);
              try
              {
                // Whichever event is added first triggers Init; the other event then reuses the
                // same connection point.
                if(m_ConnectionPoint == null)
                {
                    this.Init();
                }
                pEvCompletedSink = new _IEMailEvents_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(pEvCompletedSink,out iCookie);
                pEvCompletedSink.m_dwCookie = iCookie;
                pEvCompletedSink.m_EvCompletedDelegate = PassedDelegate;
                m_aEventSinkHelpers.Add(pEvCompletedSink);
              }
              finally
              {
                  System.Threading.Monitor.Exit(this);
              }

            #endregion
		}
        /// <summary>
        /// Removes specified event handler. From this moment client will unable to recieve
        /// any messages for this event.
        /// </summary>
        /// <param name="PassedDelegate">Event handler that will be unregistered.</param>
        /// <returns>void</returns>
		public void remove_EvCompleted(_IEMailEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IEMailEvents_SinkHelper pEvCompletedSink;
              int iCounter,iEventCount;
              System.Threading.Monitor.Enter(this);
              try
              {
                if(m_aEventSinkHelpers != null)
                {
                    iEventCount = m_aEventSinkHelpers.Count;
                    for(iCounter=0;iCounter<iEventCount;iCounter++)
                    {
                        pEvCompletedSink = (_IEMailEvents_SinkHelper) m_aEventSinkHelpers[iCounter];
                        // Sinks created by add_EvMailLock set only m_EvMailLockDelegate, so this
                        // null test skips them. Both events share one list and one connection
                        // point.
                        if((pEvCompletedSink.m_EvCompletedDelegate != null) && (pEvCompletedSink.m_EvCompletedDelegate.Equals(PassedDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iCounter);
                            m_ConnectionPoint.Unadvise(pEvCompletedSink.m_dwCookie);
                            // Releases the shared connection point only if no sink of either kind
                            // remains.
                            if(iEventCount < 2)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
              }
              finally
              {
                System.Threading.Monitor.Exit(this);
              }
            #endregion
		}
        /// <summary>
        /// Registers event hander for 'EvMailLock'. From this moment client gain
        /// ability to recieve events.
        /// </summary>
        /// <param name="PassedDelegate">Delegate that holds event handler.</param>
        /// <returns>void</returns>
        public void add_EvMailLock(_IEMailEvents_EvMailLockEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IEMailEvents_SinkHelper pEvMailLockSink;
              int iCookie;
              System.Threading.Monitor.Enter(this);
              try
              {
                // Shares the connection point with EvCompleted; Init runs only if neither kind of
                // handler is connected.
                if(m_ConnectionPoint == null)
                {
                    this.Init();
                }
                pEvMailLockSink = new _IEMailEvents_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(pEvMailLockSink,out iCookie);
                // The cookie identifies this mail-lock sink for its later Unadvise.
                pEvMailLockSink.m_dwCookie = iCookie;
                pEvMailLockSink.m_EvMailLockDelegate = PassedDelegate;
                m_aEventSinkHelpers.Add(pEvMailLockSink);
              }
              finally
              {
                  System.Threading.Monitor.Exit(this);
              }

            #endregion
		}
        /// <summary>
        /// Removes specified event handler. From this moment client will unable to recieve
        /// any messages for this event.
        /// </summary>
        /// <param name="PassedDelegate">Event handler that will be unregistered.</param>
        /// <returns>void</returns>
		public void remove_EvMailLock(_IEMailEvents_EvMailLockEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IEMailEvents_SinkHelper pEvMailLockSink;
              int iCounter,iEventCount;
              System.Threading.Monitor.Enter(this);
              try
              {
                if(m_aEventSinkHelpers != null)
                {
                    iEventCount = m_aEventSinkHelpers.Count;
                    for(iCounter=0;iCounter<iEventCount;iCounter++)
                    {
                        pEvMailLockSink = (_IEMailEvents_SinkHelper) m_aEventSinkHelpers[iCounter];
                        // Sinks created by add_EvCompleted set only m_EvCompletedDelegate, so this
                        // null test skips them while looking for mail-lock handlers.
                        if((pEvMailLockSink.m_EvMailLockDelegate != null) && (pEvMailLockSink.m_EvMailLockDelegate.Equals(PassedDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iCounter);
                            m_ConnectionPoint.Unadvise(pEvMailLockSink.m_dwCookie);
                            // Releases the shared connection point only if no sink of either kind
                            // remains.
                            if(iEventCount < 2)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
              }
              finally
              {
                System.Threading.Monitor.Exit(this);
              }
            #endregion
		}
        /// <summary>
        /// This class constructor takes one parameter that is a connection point container.
        /// </summary>
        /// <param name="ConnectionPointContainer">
        /// EventProvider required one and only one parameter - 
        /// connection point container. The connection point itself is
        /// retrieved when the first event handler is registered.
        /// </param>
		public _IEMailEvents_EventProvider(System.Object ConnectionPointContainer)
		{
		    // Throws InvalidCastException if the argument is not a connection point container.
		    m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
		}
        /// <summary>
        /// Disconnects from connection point.
        /// </summary>
        /// <returns>void</returns>
		public void Dispose()
		{
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EventProvider class is used to invoke events.
    /// </summary>
    sealed internal partial class _IFaxEvents_EventProvider : _IFaxEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same scheme as the SMS provider, for fax completion events.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called on first handler registration to get IID of the event interface
        /// and retrieve corresponding connection point from provided
        /// connection point container.
        /// </summary>
        /// <returns>void</returns>
        void Init() 
        {
            #region USED VARIABLES
              IConnectionPoint iConnectionPoint = null;
              System.Guid EVENT_IID;
              EVENT_IID = new System.Guid(new byte[] {0x72,0x7e,0xc8,0xa9,0xf1,0x9b,0xf,0x45,0x92,0xc8,0xda,0x5d,0x5d,0x1a,0x3b,0xda});
              m_ConnectionPointContainer.FindConnectionPoint(ref EVENT_IID, out iConnectionPoint);
              m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
              m_aEventSinkHelpers = new ArrayList();

            #endregion;
		}
        /// <summary>
        /// Registers event hander for 'EvCompleted'. From this moment client gain
        /// ability to recieve events.
        /// </summary>
        /// <param name="PassedDelegate">Delegate that holds event handler.</param>
        /// <returns>void</returns>
        public void add_EvCompleted(_IFaxEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IFaxEvents_SinkHelper pEvCompletedSink;
              int iCookie;
              System.Threading.Monitor.Enter(this);
              try
              {
                // Null means no fax handler is connected, so the connection point is fetched
                // again.
                if(m_ConnectionPoint == null)
                {
                    this.Init();
                }
                pEvCompletedSink = new _IFaxEvents_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(pEvCompletedSink,out iCookie);
                // The cookie identifies this sink for its later Unadvise.
                pEvCompletedSink.m_dwCookie = iCookie;
                pEvCompletedSink.m_EvCompletedDelegate = PassedDelegate;
                m_aEventSinkHelpers.Add(pEvCompletedSink);
              }
              finally
              {
                  System.Threading.Monitor.Exit(this);
              }

            #endregion
		}
        /// <summary>
        /// Removes specified event handler. From this moment client will unable to recieve
        /// any messages for this event.
        /// </summary>
        /// <param name="PassedDelegate">Event handler that will be unregistered.</param>
        /// <returns>void</returns>
		public void remove_EvCompleted(_IFaxEvents_EvCompletedEventHandler PassedDelegate)
        {
            #region USED VARIABLES
              _IFaxEvents_SinkHelper pEvCompletedSink;
              int iCounter,iEventCount;
              System.Threading.Monitor.Enter(this);
              try
              {
                if(m_aEventSinkHelpers != null)
                {
                    iEventCount = m_aEventSinkHelpers.Count;
                    for(iCounter=0;iCounter<iEventCount;iCounter++)
                    {
                        pEvCompletedSink = (_IFaxEvents_SinkHelper) m_aEventSinkHelpers[iCounter];
                        if((pEvCompletedSink.m_EvCompletedDelegate != null) && (pEvCompletedSink.m_EvCompletedDelegate.Equals(PassedDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iCounter);
                            m_ConnectionPoint.Unadvise(pEvCompletedSink.m_dwCookie);
                            // The count was taken before removal, so below 2 means the sink
                            // removed was the last.
                            if(iEventCount < 2)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed per call.
                            break;
                        }
                    }
                }
              }
              finally
              {
                System.Threading.Monitor.Exit(this);
              }
            #endregion
		}
        /// <summary>
        /// This class constructor takes one parameter that is a connection point container.
        /// </summary>
        /// <param name="ConnectionPointContainer">
        /// EventProvider required one and only one parameter - 
        /// connection point container. The connection point itself is
        /// retrieved when the first event handler is registered.
        /// </param>
		public _IFaxEvents_EventProvider(System.Object ConnectionPointContainer)
		{
		    // Throws InvalidCastException if the argument is not a connection point container.
		    m_ConnectionPointContainer = (IConnectionPointContainer) ConnectionPointContainer;
		}
        /// <summary>
        /// Disconnects from connection point.
        /// </summary>
        /// <returns>void</returns>
		public void Dispose()
		{
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
