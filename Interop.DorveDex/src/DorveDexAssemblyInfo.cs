#pragma warning disable 1591

namespace DorveDex {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ISmsEvents_SinkHelper : _ISmsEvents {
        
        public _ISmsEvents_EvCompletedEventHandler m_EvCompletedDelegate;
        
        public int m_dwCookie;
        
        public void EvCompleted(int a) {
            if ((m_EvCompletedDelegate != null)) {
                m_EvCompletedDelegate(a);
            }
        }
        
        internal _ISmsEvents_SinkHelper() {
            m_dwCookie = 0;
            m_EvCompletedDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IConfigEvents_SinkHelper : _IConfigEvents {
        
        public _IConfigEvents_EvAutodetectCompletedEventHandler m_EvAutodetectCompletedDelegate;
        
        public int m_dwCookie;
        
        public void EvAutodetectCompleted() {
            if ((m_EvAutodetectCompletedDelegate != null)) {
                m_EvAutodetectCompletedDelegate();
            }
        }
        
        internal _IConfigEvents_SinkHelper() {
            m_dwCookie = 0;
            m_EvAutodetectCompletedDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IInitEvents_SinkHelper : _IInitEvents {
        
        public int m_dwCookie;
        
        internal _IInitEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IEMailEvents_SinkHelper : _IEMailEvents {
        
        public _IEMailEvents_EvCompletedEventHandler m_EvCompletedDelegate;
        
        public _IEMailEvents_EvMailLockEventHandler m_EvMailLockDelegate;
        
        public int m_dwCookie;
        
        public void EvCompleted(int a, quaroro_status_t b) {
            if ((m_EvCompletedDelegate != null)) {
                m_EvCompletedDelegate(a, b);
            }
        }
        
        public void EvMailLock() {
            if ((m_EvMailLockDelegate != null)) {
                m_EvMailLockDelegate();
            }
        }
        
        internal _IEMailEvents_SinkHelper() {
            m_dwCookie = 0;
            m_EvCompletedDelegate = null;
            m_EvMailLockDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IFaxEvents_SinkHelper : _IFaxEvents {
        
        public _IFaxEvents_EvCompletedEventHandler m_EvCompletedDelegate;
        
        public int m_dwCookie;
        
        public void EvCompleted(int a, quaroro_status_t b) {
            if ((m_EvCompletedDelegate != null)) {
                m_EvCompletedDelegate(a, b);
            }
        }
        
        internal _IFaxEvents_SinkHelper() {
            m_dwCookie = 0;
            m_EvCompletedDelegate = null;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IQuaroroControlEvents_SinkHelper : _IQuaroroControlEvents {
        
        public _IQuaroroControlEvents_RouterStatusChangedEventHandler m_RouterStatusChangedDelegate;
        
        public _IQuaroroControlEvents_RoutingOperationCompletedEventHandler m_RoutingOperationCompletedDelegate;
        
        public _IQuaroroControlEvents_ConfirmationReceivedEventHandler m_ConfirmationReceivedDelegate;
        
        public _IQuaroroControlEvents_NotificationToHostEventHandler m_NotificationToHostDelegate;
        
        public _IQuaroroControlEvents_EmailLockEventHandler m_EmailLockDelegate;
        
        public int m_dwCookie;
        
        public void RouterStatusChanged(short a, int b) {
            if ((m_RouterStatusChangedDelegate != null)) {
                m_RouterStatusChangedDelegate(a, b);
            }
        }
        
        public void RoutingOperationCompleted(int a, short b, short c) {
            if ((m_RoutingOperationCompletedDelegate != null)) {
                m_RoutingOperationCompletedDelegate(a, b, c);
            }
        }
        
        public void ConfirmationReceived(short a, string b) {
            if ((m_ConfirmationReceivedDelegate != null)) {
                m_ConfirmationReceivedDelegate(a, b);
            }
        }
        
        public void NotificationToHost(string a, string b, string c) {
            if ((m_NotificationToHostDelegate != null)) {
                m_NotificationToHostDelegate(a, b, c);
            }
        }
        
        public void EmailLock() {
            if ((m_EmailLockDelegate != null)) {
                m_EmailLockDelegate();
            }
        }
        
        internal _IQuaroroControlEvents_SinkHelper() {
            m_dwCookie = 0;
            m_RouterStatusChangedDelegate = null;
            m_RoutingOperationCompletedDelegate = null;
            m_ConfirmationReceivedDelegate = null;
            m_NotificationToHostDelegate = null;
            m_EmailLockDelegate = null;
        }
    }
}
#pragma warning restore 1591
