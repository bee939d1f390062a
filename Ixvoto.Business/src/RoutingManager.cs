using System.Collections.ObjectModel;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Call notification management operations. Determines which type of manager 
    /// should be created and returns its reference. 
    /// </summary> 
    public class RoutingManager : IRoutingManager
    {
        /// <summary>
        /// Gets or sets the type of the service manager.
        /// </summary>
        /// <value>The type of the service manager.</value>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Must be set before the first Instance access; later changes do not replace the
                // proxy already built.
                _type = value;		
            }
        }


        /// <summary>
        /// Gets the instance of the manager.
        /// </summary>
        /// <value>The instance of the manager.</value>
        public static IRoutingManager Instance
        {
            get
            {
                // lock the instance synch object
                lock (_syncLock)
                {
                    // Checked inside the lock, so only one RoutingManager is ever built even when
                    // first callers race.
                    if (_manager == null)
                    {
                        _manager = new RoutingManager(_type);
                    }
                }
                // Read outside the lock; the reference was assigned inside the lock.
                return _manager;
            }

        }
        /// <summary>
        /// Sets the fields early
        /// </summary>
        /// <param name="type">The type of the manager, convert for Renvora, null to get P2K testing</param>
        private RoutingManager(ManagerType type)
        {
            // The constructor writes the static _type, so it reflects the edition the proxy was
            // built for.
            _type = type;
            // A type not listed here leaves _specializedManager null, like Null.
            switch (_type)
            {
                case ManagerType.Null:
                    // With Null, the default in this edition, every routing call below throws on
                    // the null reference.
                    _specializedManager = null;
                    break;
                case ManagerType.Renvora:
                    _specializedManager = new RoutingManagerRenvoraProxy();
                    break;
                case ManagerType.Compact:
                    _specializedManager = new RoutingManagerCompactProxy();
                    break;
            }
        }


        /// <summary>
        /// To start routing service
        /// </summary>
        public void StartQuaroroServices()
        {
            // All routing methods share the one static proxy chosen in the constructor.
            _specializedManager.StartQuaroroServices();
        }

        /// <summary>
        /// To stop Routing service
        /// </summary>
        public void StopQuaroroServices()
        {
            _specializedManager.StopQuaroroServices();
        }

        /// <summary>
        /// To Auto Detect the computer devices
        /// </summary>
        public void AutodetectCfgQuaroro()
        {
            // Device detection is delegated whole; results come back through the device list
            // getters below.
            _specializedManager.AutodetectCfgQuaroro();
        }
        /// <summary>
        /// To get the available modem devices 
        /// </summary>
        public Collection<ModemInfo> GetModemDevicesList()
        {
            return _specializedManager.GetModemDevicesList();
        }
        /// <summary>
        /// To get the available fax modem devices 
        /// </summary>
        public Collection<FAXModemInfo> GetFaxDevicesList()
        {
            // Fax, SMS and plain modem devices each have their own list.
            return _specializedManager.GetFaxDevicesList();
        }
        /// <summary>
        /// To get the available sms modem devices 
        /// </summary>
        public Collection<SMSModemInfo> GetSMSDevicesList()
        {
            return _specializedManager.GetSMSDevicesList();
        }
        /// <summary>
        /// To check whether the FAX service is stopped 
        /// </summary>
        public bool IsFaxServiceStopped()
        {
            // Each channel has its own stopped flag; checking one says nothing about the others.
            return _specializedManager.IsFaxServiceStopped();
        }
        /// <summary>
        /// To check whether the Email service is stopped 
        /// </summary>
        public bool IsEmailServiceStopped()
        {
            return _specializedManager.IsEmailServiceStopped();
        }
        /// <summary>
        /// To check whether the SMS service is stopped 
        /// </summary>
        public bool IsSMSServiceStopped()
        {
            return _specializedManager.IsSMSServiceStopped();
        }
        /// <summary>
        /// To start the Fax service
        /// </summary>
        public void StartFaxService()
        {
            // Each channel starts and stops on its own, apart from StartQuaroroServices.
            _specializedManager.StartFaxService();
        }
        /// <summary>
        /// To stop the Fax service
        /// </summary>
        public void StopFaxService()
        {
            _specializedManager.StopFaxService();
        }
        /// <summary>
        /// To start the Email service
        /// </summary>
        public void StartEmailService()
        {
            _specializedManager.StartEmailService();
        }
        /// <summary>
        /// To stop the email service
        /// </summary>
        public void StopEmailService()
        {
            _specializedManager.StopEmailService();
        }
        /// <summary>
        /// To start the sms service
        /// </summary>
        public void StartSMSService()
        {
            _specializedManager.StartSMSService();
        }
        /// <summary>
        /// To stop the Sms service
        /// </summary>
        public void StopSMSService()
        {
            _specializedManager.StopSMSService();
        }
        /// <summary>
        /// To send a Fax
        /// </summary>
        /// <param name="address"></param>
        /// <param name="message"></param>
        /// <param name="notifyID"></param>
        public void SendFax(string address, string message, string notifyID)
        {
            // Address, message and notification id go on as given; the notification id lets the
            // send be matched downstream.
            _specializedManager.SendFax(address, message, notifyID);
        }
        /// <summary>
        /// To send Email
        /// </summary>
        /// <param name="address"></param>
        /// <param name="message"></param>
        /// <param name="notifyID"></param>
        public void SendEmail(string address, string message, string notifyID)
        {
            _specializedManager.SendEmail(address, message, notifyID);
        }
        /// <summary>
        /// To send a Sms
        /// </summary>
        /// <param name="address"></param>
        /// <param name="message"></param>
        /// <param name="notifyID"></param>
        public void SendSMS(string address, string message, string notifyID)
        {
            _specializedManager.SendSMS(address, message, notifyID);
        }
        /// <summary>
        /// To save the Fax settings
        /// </summary>
        /// <param name="modemDeviceID"></param>
        /// <param name="banner"></param>
        public void SaveFaxSettings(int modemDeviceID, string banner)
        {
            // The modem device id should come from GetFaxDevicesList.
            _specializedManager.SaveFaxSettings(modemDeviceID, banner);
        }
        /// <summary>
        /// To save the SMS settings
        /// </summary>
        /// <param name="modemDeviceID"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="identifier"></param>
        public void SaveSmsSettings(int modemDeviceID, string serviceCenter, string identifier, int alphabet)
        {
            // The alphabet value is passed as an int; its meaning is defined by the
            // implementation.
            _specializedManager.SaveSmsSettings(modemDeviceID, serviceCenter, identifier,alphabet);
        }
        /// <summary>
        /// To save the Email settings
        /// </summary>
        /// <param name="globalSubject"></param>
        /// <param name="notificationPattern"></param>
        /// <param name="RASConnectionName"></param>
        /// <param name="RASUsername"></param>
        /// <param name="RASPassword"></param>
        /// <param name="SMTPFromAddress"></param>
        /// <param name="SMTPFromUser"></param>
        /// <param name="SMTPServerName"></param>
        /// <param name="SMTPUseServerAuthentication"></param>
        /// <param name="SMTPServerUser"></param>
        /// <param name="SMTPServerUserPwd"></param>
        public void SaveEmailSettings(string globalSubject, string notificationPattern, string RASConnectionName, string RASUsername, string RASPassword, string SMTPFromAddress, string SMTPFromUser, string SMTPServerName, bool SMTPUseServerAuthentication, string SMTPServerUser, string SMTPServerUserPwd)
        {
            // Credentials are passed in plain strings to the edition proxy; this class keeps none
            // of them.
            _specializedManager.SaveEmailSettings(globalSubject, notificationPattern, RASConnectionName, RASUsername, RASPassword, SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, SMTPServerUserPwd);
        }
        /// <summary>
        /// To Set QUARORO config at run time
        /// </summary>
        public void SetQuaroroConfig()
        {
            // Per its summary, applies the routing configuration at run time.
            _specializedManager.SetQuaroroConfig();
        }

        /// <summary>
        /// Null by default, so this manager has no backing proxy unless Type is set before first
        /// use.
        /// </summary>
        private static ManagerType _type = ManagerType.Null;//Set for P2000 edition
        private static IRoutingManager _specializedManager = null;
        private static IRoutingManager _manager = null;
        private static object _syncLock = new object();

    }
}
