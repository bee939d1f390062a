/*
 * Drives the DorveDex fax, SMS and e-mail objects for the service. It copies values from the
 * service container's GenericSettings into a configuration object and a control object, starts and
 * stops the three services, and sends messages. Each send clears its completion flags, calls the
 * control object, then polls every 300 ms until the routing-completed handler sets the flag or 180
 * s pass; a timeout or a non-success status becomes a QUAROROException. Device autodetection waits
 * the same way with a 45 s limit and caches raw device arrays, which the list methods later pair
 * by device name. GetInstance(ServiceContainer) creates the one shared instance, whose flags,
 * errorKey and cached arrays every caller shares; each public instance method logs any exception
 * at Error level and rethrows it.
 */
namespace Ixvoto.Renvora.Service.COMWrapper
{
    using Ixvoto.BusinessObjects;
    using Ixvoto.Common;
    using Ixvoto.Dictionary;
    using Ixvoto.Renvora.Common;
    using Ixvoto.Trace;
    using Ixvoto.Renvora.Service.Common;

    using DorveDex;

    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Reflection;
    using System.Threading;

    using TraceLevel = Ixvoto.Trace.TraceLevel;

    public partial class QUAROROWrapper : IDisposable
    {
        #region Enumerations

        /// <summary>
        /// Status codes numbered from 0, compared with the status value in
        /// controlQuaroroClass_RoutingOperationCompleted. Their names, minus the "ROUTER_STATE_"
        /// prefix, become errorKey when a routing does not succeed.
        /// </summary>
        private enum ROUTER_STATE
        {
            ROUTER_STATE_FAILED_NO_DESTINATION_LIST = 0,
            ROUTER_STATE_FAILED_NO_SUCH_ROUTER_TYPE,
            ROUTER_STATE_FAILED_WAIT_FOR_CONTINUATION,
            ROUTER_STATE_FAILED_RESCHEDULE_FOR_EXECUTION,
            ROUTER_STATE_FAILED_ROUTER_INACTIVE,
            ROUTER_STATE_ROUTING_FAILED,
            /// <summary>
            /// Sixth after zero, so it has the value 6, and that is the only status the completion
            /// handler treats as success. Every other value, including ROUTING_STARTED (10), counts
            /// as a failure.
            /// </summary>
            ROUTER_STATE_ROUTING_SUCCEDEED,
            ROUTER_STATE_NOTIFICATION_ROUTING_CANCELLED,
            ROUTER_STATE_NO_ROUTING_TILL_NOW,
            ROUTER_STATE_FAILED_TO_RECEIVE_NOTIF,
            ROUTER_STATE_ROUTING_STARTED,
        }

        /// <summary>
        /// Router kinds numbered from 1. The completion handler casts its router-type argument to
        /// this enum to decide which send operation has finished.
        /// </summary>
        private enum ROUTER_TYPE
        {
            /// <summary>
            /// The explicit 1 gives SMS the value 2 and EMAIL the value 3. ANY (4) and the values
            /// after it match no case in the completion handler's switch.
            /// </summary>
            ROUTER_TYPE_FAX = 1,
            ROUTER_TYPE_SMS,
            ROUTER_TYPE_EMAIL,
            ROUTER_TYPE_ANY,
            NUMBER_OF_ROUTER_TYPES,
            NONE_ROUTER
        }

        #endregion

        #region Fields

        /// <summary>
        /// Pause in milliseconds between checks in every WaitForComplete method. Each loop sleeps
        /// before its first check, so even an operation that has already finished costs at least
        /// 300 ms.
        /// </summary>
        private const int WAIT_SLEEP = 300;

        /// <summary>
        /// Limit in milliseconds (45 s) for device autodetection only, used by
        /// WaitForCompleteAutodetectCfgQuaroro.
        /// </summary>
        private const int TIME_OUT = 45000;  

        /// <summary>
        /// Limit in milliseconds (180 s) for every send and every service start wait. At 300 ms per
        /// check that is about 600 checks before the wait gives up.
        /// </summary>
        private const int TIME_OUT_SENDING = 180000;

        /// <summary>
        /// Contains the last error key
        /// </summary>
        private string errorKey = String.Empty;

        /// <summary>
        /// Control object that sends fax, SMS and e-mail and holds the e-mail subject, the fax
        /// banner and the notification patterns.
        /// </summary>
        private DorveDex.QuaroroControlClass _controlQuaroroClass;

        /// <summary>
        /// Configuration object used for device IDs, the fax port, the SMS alphabet and service
        /// center, e-mail transport settings and device autodetection.
        /// </summary>
        private DorveDex.ConfigClass _cfgQuaroroClass;

        /// <summary>
        /// Object used to start, stop and query the state of the SMS, fax and e-mail services.
        /// </summary>
        private DorveDex.InitClass _initQuaroroClass;

        /// <summary>
        /// Set by AutodetectCfgQuaroro, first from the support query and then from the return value
        /// of the matching device-list call.
        /// </summary>
        private bool _faxServiceAvailable;

        private bool _smsServiceAvailable;

        /// <summary>
        /// Raw device arrays filled by AutodetectCfgQuaroro and read by the list methods and
        /// GetPortFromDeviceName. They are null until an autodetect finishes and again at the start
        /// of each new run.
        /// </summary>
        private Array _faxDeviceList;

        private Array _smsDeviceList;

        private Array _modemDeviceList;

        /// <summary>
        /// Set to false by AutodetectCfgQuaroro and to true by cfg_EvAutodetectCompleted;
        /// WaitForCompleteAutodetectCfgQuaroro polls it.
        /// </summary>
        private bool _autoDetectComplete;

        /// <summary>
        /// Per-channel "finished" flags. Each Send method clears its own flag before sending, and
        /// the completion handler sets the flag that matches the router type.
        /// </summary>
        private bool _sendSmsOperationCompleted;

        private bool _sendEmailOperationCompleted;

        private bool _sendFaxOperationCompleted;

        /// <summary>
        /// Per-channel result flags, read by the Send methods only after the matching completed
        /// flag has ended the wait. The handler recomputes all three on every completion event.
        /// </summary>
        private bool _sendSmsOperationCompletedSuccessFully;

        private bool _sendEmailOperationCompletedSuccessFully;

        private bool _sendFaxOperationCompletedSuccessFully;

        /// <summary>
        /// The single shared instance, created lazily by GetInstance(ServiceContainer).
        /// </summary>
        private static QUAROROWrapper _quaroroWrapper = null;

        /// <summary>
        /// Source of GenericSettings and CultureCode for every method that reads settings or builds
        /// localized warnings.
        /// </summary>
        private ServiceContainer _serviceContainer;

        #endregion
                              
        #region Constructors

        /// <summary>
        /// Returns the shared instance only after GetInstance(ServiceContainer) has created it;
        /// before that it throws a plain Exception instead of creating one.
        /// </summary>
        public static QUAROROWrapper GetInstance()
        {
            if (_quaroroWrapper == null)
            {
                throw new Exception("Call GetInstance with complete parameters first");
            }
            return _quaroroWrapper;
        }

        /// <summary>
        /// Creates and initializes the instance on the first call only. Later calls return the
        /// existing instance and make no use of the container passed to them.
        /// </summary>
        public static QUAROROWrapper GetInstance(ServiceContainer serviceContainer)
        {
            if (_quaroroWrapper == null)
            {
                _quaroroWrapper = new QUAROROWrapper();
                // Init runs before the instance is returned, so a caller never receives an
                // instance without its service container.
                _quaroroWrapper.Init(serviceContainer);
            }
            return _quaroroWrapper;
        }

        /// <summary>
        /// Pushes settings into the DorveDex objects in a fixed order: device IDs, then subject,
        /// banner and patterns, then the e-mail, SMS and fax groups through the Save methods. Every
        /// key except PlantName is checked with ContainsKey first; a missing key logs a warning
        /// built from a localized dictionary entry plus the key name. The later Save calls
        /// overwrite the FaxBanner, SmsNotificationPattern and EMailNotificationPattern values set
        /// earlier, whenever they run.
        /// </summary>
        public void SetQuaroroConfig()
        {
            // -1 marks a device ID that is not configured; the checks further down treat any value
            // above -1 as usable.
            int smsDeviceID = -1;
            int faxDeviceID = -1;
            string emailSubject = string.Empty;
            string faxBanner = string.Empty;
            string notificationCode = string.Empty;
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                if (_serviceContainer.GenericSettings.ContainsKey("SmsDeviceID"))
                {
                    // The stored text is converted with Convert.ToInt32. For example "2" gives
                    // device 2, while non-numeric text throws a FormatException, which the catch
                    // below logs and rethrows.
                    smsDeviceID = Convert.ToInt32(_serviceContainer.GenericSettings["SmsDeviceID"]);
                    Tracer.Trace(TraceLevel.Information, "   SMS_DEVICE_ID (from DB): " + smsDeviceID);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SmsDeviceID");
                }
                if (_serviceContainer.GenericSettings.ContainsKey("FaxDeviceID"))
                {
                    faxDeviceID = Convert.ToInt32(_serviceContainer.GenericSettings["FaxDeviceID"]);
                    Tracer.Trace(TraceLevel.Information, "   FAX_DEVICE_ID (from DB): " + faxDeviceID);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - FaxDeviceID");
                }
                // A device ID is pushed only when its key was present and parsed to 0 or more. A
                // configured -1 leaves the existing device untouched.
                if (smsDeviceID > -1)
                {
                    _cfgQuaroroClass.SetSmsDeviceID(smsDeviceID);
                }
                if (faxDeviceID > -1)
                {
                    _cfgQuaroroClass.SetFaxDevicePort(faxDeviceID);
                }

                // A missing subject, banner or code leaves an empty string, and that empty value
                // is still assigned to the control object below.
                if (_serviceContainer.GenericSettings.ContainsKey("EMailSubject"))
                {
                    emailSubject = _serviceContainer.GenericSettings["EMailSubject"];
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SUBJECT (from DB): " + emailSubject);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - EMailSubject");
                }
                if (_serviceContainer.GenericSettings.ContainsKey("FaxBanner"))
                {
                    faxBanner = _serviceContainer.GenericSettings["FaxBanner"];
                    Tracer.Trace(TraceLevel.Information, "   FAX_BANNER (from DB): " + faxBanner);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - FaxBanner");
                }
                if (_serviceContainer.GenericSettings.ContainsKey("SmsNotificationCode"))
                {
                    notificationCode = _serviceContainer.GenericSettings["SmsNotificationCode"];
                    Tracer.Trace(TraceLevel.Information, "   SMS_NOTIFICATION_CODE (from DB): " + notificationCode);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SmsNotificationCode");
                }
                // The same SMS notification code feeds both patterns here. SaveSmsSettings and
                // SaveEmailSettings later replace them with the identifier and with the code or
                // "RENVORA".
                _controlQuaroroClass.EMailSubject = emailSubject;
                _controlQuaroroClass.FaxBanner = faxBanner;
                _controlQuaroroClass.SmsNotificationPattern = notificationCode;
                _controlQuaroroClass.EMailNotificationPattern = notificationCode;

                // E-mail settings are saved only when all nine RAS and SMTP keys exist; each
                // missing key clears this flag and logs its own warning, so every gap is reported.
                bool bSaveEmailSettings = true;
                if (!_serviceContainer.GenericSettings.ContainsKey("RASConnectionName"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - RASConnectionName");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_RAS_CONNECTION_NAME (from DB): " + _serviceContainer.GenericSettings["RASConnectionName"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("RASUserName"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - RASUserName");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_RAS_USERNAME (from DB): " + _serviceContainer.GenericSettings["RASUserName"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("RASPassword"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - RASPassword");
                }
                else
                {
                    // Only a mask is logged for the two password keys; their values never reach
                    // the trace.
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_RAS_PASSWORD (from DB): ********");
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPFromAddress"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPFromAddress");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_FROM_ADDRESS (from DB): " + _serviceContainer.GenericSettings["SMTPFromAddress"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPFromUser"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPFromUser");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_FROM_USER (from DB): " + _serviceContainer.GenericSettings["SMTPFromUser"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPServerName"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPServerName");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_SERVER_NAME (from DB): " + _serviceContainer.GenericSettings["SMTPServerName"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPServerAuthentication"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPServerAuthentication");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_SERVER_AUTHENTICATION (from DB): " + _serviceContainer.GenericSettings["SMTPServerAuthentication"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPServerUser"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPServerUser");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_SERVER_USER (from DB): " + _serviceContainer.GenericSettings["SMTPServerUser"]);
                }
                if (!_serviceContainer.GenericSettings.ContainsKey("SMTPServerUserPwd"))
                {
                    bSaveEmailSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SMTPServerUserPwd");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   EMAIL_SMTP_SERVER_USER_PWD (from DB): ********");
                }

                // At this point every key read by the call below is known to exist, so its indexer
                // reads are all preceded by ContainsKey checks.
                if (bSaveEmailSettings)
                {
                    // When the SMS notification code is empty, the e-mail pattern falls back to
                    // "RENVORA". Authentication counts as on only when the stored value converts
                    // to exactly 1.
                    this.SaveEmailSettings(emailSubject, ((notificationCode != String.Empty) ? notificationCode : "RENVORA"), _serviceContainer.GenericSettings["RASConnectionName"], _serviceContainer.GenericSettings["RASUserName"], _serviceContainer.GenericSettings["RASPassword"], _serviceContainer.GenericSettings["SMTPFromAddress"], _serviceContainer.GenericSettings["SMTPFromUser"], _serviceContainer.GenericSettings["SMTPServerName"], (Convert.ToInt32(_serviceContainer.GenericSettings["SMTPServerAuthentication"]) == 1), _serviceContainer.GenericSettings["SMTPServerUser"], _serviceContainer.GenericSettings["SMTPServerUserPwd"]);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "The SaveEmailSettings was skipped by empty configuration in GenericSettings");
                }

                bool bSaveSmsSettings = true;
                // PlantName is the only key read here without a ContainsKey check.
                string serviceCenterAddress = _serviceContainer.GenericSettings["PlantName"];
                // The plant name is cut to at most 10 characters. For example "NorthPlant01" (12
                // characters) becomes "NorthPlant", and a name of 10 or fewer characters is kept
                // as it is.
                serviceCenterAddress = ((serviceCenterAddress.Length > 10) ? serviceCenterAddress.Substring(0, 10) : serviceCenterAddress);
                // Format ...
                string identifier = String.Format("{0} - {1}:{2}", "RenvoraNet", DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 443), serviceCenterAddress);
                // The SMS group depends only on SmsAlphabet. If SmsDeviceID was missing,
                // smsDeviceID is still -1 and that value is passed to SaveSmsSettings.
                if (!_serviceContainer.GenericSettings.ContainsKey("SmsAlphabet"))
                {
                    bSaveSmsSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - SmsAlphabet");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   SMS_ALPHABET (from DB): " + _serviceContainer.GenericSettings["SmsAlphabet"]);
                }
                if (bSaveSmsSettings)
                {
                    // The identifier built above, for example "RenvoraNet - <dictionary
                    // text>:NorthPlant", becomes the SMS notification pattern and replaces the
                    // code set earlier.
                    this.SaveSmsSettings(smsDeviceID, identifier, Convert.ToInt32(_serviceContainer.GenericSettings["SmsAlphabet"]));
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "The SaveSmsSettings was skipped by empty configuration in GenericSettings");
                }
                

                // Fax device configuration
                bool bSaveFaxSettings = true;
                // The fax banner reuses the same identifier, replacing the FaxBanner value
                // assigned from the FaxBanner key above.
                string banner = identifier;
                if (!_serviceContainer.GenericSettings.ContainsKey("FaxDeviceID"))
                {
                    bSaveFaxSettings = false;
                    Tracer.Trace(TraceLevel.Warning, this, DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 1, 1160) + " - FaxDeviceID");
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "   FAX_DEVICE_ID (from DB): " + _serviceContainer.GenericSettings["FaxDeviceID"]);
                }
                if (bSaveFaxSettings)
                {
                    // FaxDeviceID is converted again here, so a -1 value reaches SetFaxDevicePort
                    // through SaveFaxSettings even though the earlier guard skipped it.
                    this.SaveFaxSettings(Convert.ToInt32(_serviceContainer.GenericSettings["FaxDeviceID"]), banner);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "The SaveFaxSettings was skipped by empty configuration in GenericSettings");
                }
                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Starts SMS, fax and e-mail in that order, each waiting for its own start. An exception
        /// from one stops the sequence, so the services after it are not started.
        /// </summary>
        public void StartQuaroroServices()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                this.StartSMSService();
                this.StartFaxService();
                this.StartEmailService();

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stops SMS, fax and e-mail in that order; an exception from one leaves the later services
        /// running.
        /// </summary>
        public void StopQuaroroServices()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                this.StopSMSService();
                this.StopFaxService();
                this.StopEmailService();

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Passes the init object's answer through unchanged, with entry and exit tracing.
        /// </summary>
        public bool IsFaxServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                
                bool result = _initQuaroroClass.IsFaxServiceStopped();
                
                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public bool IsEmailServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                bool result = _initQuaroroClass.IsEmailServiceStopped();

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public bool IsSMSServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                bool result = _initQuaroroClass.IsSmsServiceStopped();

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StartFaxService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                // The service starts only when FaxDeviceID exists and converts to a value other
                // than -1. For example "3" starts it, while "-1" or a missing key logs a warning
                // and returns normally.
                if (_serviceContainer.GenericSettings.ContainsKey("FaxDeviceID") && Convert.ToInt32(_serviceContainer.GenericSettings["FaxDeviceID"]) != -1)
                {
                    _initQuaroroClass.StartFaxService();
                    // This waits up to 180 s for the service to stop reporting stopped. The bool
                    // it returns is not read here, so a start that timed out still returns
                    // normally.
                    this.WaitForCompleteStartFaxService();        
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "The StartFaxService was skipped by empty configuration in GenericSettings");
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StopFaxService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                // Stop is called only while the service reports running, so stopping an already
                // stopped service does nothing more than the query.
                if (!_initQuaroroClass.IsFaxServiceStopped()) 
                {
                    _initQuaroroClass.StopFaxService();
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StartEmailService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                // Unlike fax and SMS, the e-mail start has no settings guard and is always
                // attempted.
                _initQuaroroClass.StartEmailService();
                this.WaitForCompleteStartEmailService();

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StopEmailService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                if (!_initQuaroroClass.IsEmailServiceStopped())
                {
                    _initQuaroroClass.StopEmailService();
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StartSMSService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                // Uses the same rule as StartFaxService, applied to SmsDeviceID: the key must
                // exist and must not convert to -1.
                if (this._serviceContainer.GenericSettings.ContainsKey("SmsDeviceID") && Convert.ToInt32(_serviceContainer.GenericSettings["SmsDeviceID"]) != -1)
                {
                    this._initQuaroroClass.StartSmsService();
                    this.WaitForCompleteStartSmsService(); 
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "The StartSMSService was skipped by empty configuration in GenericSettings");
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        public void StopSMSService()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                if (!_initQuaroroClass.IsSmsServiceStopped())
                {
                    _initQuaroroClass.StopSmsService();
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sends one fax and blocks until the completion handler reports it or 180 s pass. A
        /// timeout or a non-success status is thrown as a QUAROROException, which the catch logs at
        /// Error level and rethrows, so each failure is traced twice.
        /// </summary>
        public void SendFax(string address, string message, string notifyID)
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, address, message);
                // Both flags are cleared before the send so that a completion left over from an
                // earlier fax cannot end this wait.
                this._sendFaxOperationCompleted = false;
                this._sendFaxOperationCompletedSuccessFully = false;

                // The notify ID is passed as the fax banner, which replaces the identifier set by
                // SetQuaroroConfig.
                this.SaveFaxSettings(Convert.ToInt32(_serviceContainer.GenericSettings["FaxDeviceID"]), notifyID);

                // If the service is stopped it is started here. StartFaxService may skip the start
                // when FaxDeviceID is -1, and the send below still runs.
                if (_initQuaroroClass.IsFaxServiceStopped())
                {
                    this.StartFaxService();
                }

                // The router type passed is ROUTER_TYPE_FAX, which is 1.
                _controlQuaroroClass.SendFax((int)ROUTER_TYPE.ROUTER_TYPE_FAX, notifyID, address, message);

                // False means the 180 s limit passed before the fax completed flag was set.
                bool result = this.WaitForCompleteSendFaxOperation();
                if (!result)
                {
                    string errorMessage = string.Format("QUAROROWrapper.SendFax failed or terminated for timeout={0}", TIME_OUT_SENDING);
                    Tracer.Trace(TraceLevel.Warning, errorMessage);
                    throw new QUAROROException("SendFax terminated for timeout");
                }

                // Reached only after a completion event. errorKey holds the status name from the
                // last event of any kind, for example "ROUTING_FAILED" when the status was 5.
                if (!this._sendFaxOperationCompletedSuccessFully)
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.SendFax failed (" + errorKey + ")");
                    throw new QUAROROException("SendFax failed (" + errorKey + ")");
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as SendFax: save settings, start the service if needed, send,
        /// wait up to 180 s, then check the completion result.
        /// </summary>
        public void SendEmail(string address, string message, string notifyID) 
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, address, message);
                // Cleared first so that an earlier e-mail completion cannot satisfy this wait.
                this._sendEmailOperationCompleted = false;
                this._sendEmailOperationCompletedSuccessFully = false;

                // Uses the indexer with no ContainsKey checks, so every SMTP and RAS key must
                // exist or the send fails here. The pattern is always "RENVORA", even when
                // SmsNotificationCode is set.
                this.SaveEmailSettings(_serviceContainer.GenericSettings["EMailSubject"], "RENVORA", _serviceContainer.GenericSettings["RASConnectionName"], _serviceContainer.GenericSettings["RASUserName"], _serviceContainer.GenericSettings["RASPassword"], _serviceContainer.GenericSettings["SMTPFromAddress"], _serviceContainer.GenericSettings["SMTPFromUser"], _serviceContainer.GenericSettings["SMTPServerName"], (Convert.ToInt32(_serviceContainer.GenericSettings["SMTPServerAuthentication"]) == 1), _serviceContainer.GenericSettings["SMTPServerUser"], _serviceContainer.GenericSettings["SMTPServerUserPwd"]);
                // Settings are written before the service is started, so a service started here
                // comes up with them.
                if (this._initQuaroroClass.IsEmailServiceStopped())
                {
                    this.StartEmailService();
                }

                // The first argument is the literal 1, not a ROUTER_TYPE value from this file.
                _controlQuaroroClass.SendEmail(1, notifyID, address, message);
                bool result = this.WaitForCompleteSendEmailOperation();
                if (!result)
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.SendEmail failed or terminated for timeout");
                    throw new QUAROROException("SendEmail terminated for timeout");
                }
                // errorKey is shared by all channels and holds the key set by the most recent
                // completion event.
                if (!this._sendEmailOperationCompletedSuccessFully)
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.SendEmail failed (" + errorKey + ")");
                    throw new QUAROROException("SendEmail failed (" + errorKey + ")");
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as SendFax, with the SMS settings and flags.
        /// </summary>
        public void SendSMS(string address, string message, string notifyID)
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, address, message);
                // Both SMS flags are cleared before the send, so only a completion that arrives
                // after this point can end the wait.
                this._sendSmsOperationCompleted = false;
                this._sendSmsOperationCompletedSuccessFully = false;

                // notifyID becomes the SMS notification pattern for this send, replacing the
                // identifier set by SetQuaroroConfig. Both SmsDeviceID and SmsAlphabet are read
                // without ContainsKey checks.
                this.SaveSmsSettings(Convert.ToInt32(_serviceContainer.GenericSettings["SmsDeviceID"]), notifyID, Convert.ToInt32(_serviceContainer.GenericSettings["SmsAlphabet"]));

                // When the service is stopped it is started and waited on before the send;
                // otherwise the running service is used as it is.
                if (_initQuaroroClass.IsSmsServiceStopped())
                {
                    Tracer.Trace(TraceLevel.Information, "QUAROROWrapper.SendSms:  StartSMSService() before sending sms");
                    this.StartSMSService();
                }
                else
                {
                    Tracer.Trace(TraceLevel.Information, "QUAROROWrapper.SendSms:  SMSService already started");
                }

                this._controlQuaroroClass.SendSms(1, notifyID, address, message);
                  
                // False means 180 s passed without an SMS completion event.
                bool result = this.WaitForCompleteSendSmsOperation();
                if (!result)
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.SendSms failed or terminated for timeout");
                    throw new QUAROROException("SendSms terminated for timeout");
                }

                if (!this._sendSmsOperationCompletedSuccessFully)
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.SendSMS failed (" + errorKey + ")");
                    throw new QUAROROException("SendSms failed (" + errorKey + ")");
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs device autodetection and caches the fax, SMS and modem arrays plus the two
        /// availability flags. A timeout only logs a warning and does not throw; the arrays then
        /// stay null and the flags keep their earlier values.
        /// </summary>
        public void AutodetectCfgQuaroro()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

                // The flag and arrays are reset before starting, so the list methods return empty
                // collections rather than data from an earlier run if this one times out.
                this._autoDetectComplete = false;
                this._faxDeviceList = null;
                this._smsDeviceList = null;
                this._modemDeviceList = null;

                Tracer.Trace(TraceLevel.Information, "   --> detect ( _cfgQuaroroClass.StartDeviceAutodetect() ) started at: " + DateTime.Now.ToString());
                // Autodetection is started here, and the wait polls the flag set by
                // cfg_EvAutodetectCompleted, with a limit of 45 s.
                this._cfgQuaroroClass.StartDeviceAutodetect();
                bool result = this.WaitForCompleteAutodetectCfgQuaroro();
                Tracer.Trace(TraceLevel.Information, "   <-- detected ended at: " + DateTime.Now.ToString());
                if (result)
                {
                    this._faxServiceAvailable = this._cfgQuaroroClass.IsFaxSupportAvailable();
                    Tracer.Trace(TraceLevel.Information, "   _faxServiceAvailable: " + Convert.ToString(this._faxServiceAvailable));
                    this._smsServiceAvailable = this._cfgQuaroroClass.IsSmsSupportAvailable();
                    Tracer.Trace(TraceLevel.Information, "   _smsServiceAvailable: " + Convert.ToString(this._smsServiceAvailable));
                    if (this._faxServiceAvailable)
                    {
                        // The list call's return value replaces the availability flag, so support
                        // is kept only if the list was also fetched. A null array is logged as
                        // length 0.
                        this._faxServiceAvailable = this._cfgQuaroroClass.GetFaxDevicesList(out this._faxDeviceList);
                        if (this._faxDeviceList != null)
                        {
                            Tracer.Trace(TraceLevel.Information, "   _faxDeviceList.Length: " + Convert.ToString(_faxDeviceList.Length));
                        }
                        else
                        {
                            Tracer.Trace(TraceLevel.Information, "   _faxDeviceList.Length: 0 ");
                        }
                    }
                    if (this._smsServiceAvailable)
                    {
                        // Same as the fax branch: the SMS availability flag becomes the list
                        // call's result.
                        this._smsServiceAvailable = this._cfgQuaroroClass.GetSmsDevicesList(out this._smsDeviceList);
                        if (this._smsDeviceList != null)
                        {
                            Tracer.Trace(TraceLevel.Information, "   _smsDeviceList.Length: " + Convert.ToString(_smsDeviceList.Length));
                        }
                        else
                        {
                            Tracer.Trace(TraceLevel.Information, "   _smsDeviceList.Length: 0");
                        }
                    }
                    Tracer.Trace(TraceLevel.Information, "   --> get ( _cfgQuaroroClass.GetModemDevicesList() ) started at: " + DateTime.Now.ToString());
                    // The modem list is fetched on every successful autodetect, whether or not fax
                    // or SMS support was found, because all three list methods and
                    // GetPortFromDeviceName depend on it.
                    this._cfgQuaroroClass.GetModemDevicesList(out this._modemDeviceList);
                    Tracer.Trace(TraceLevel.Information, "   <-- get ended at: " + DateTime.Now.ToString());
                    if (this._modemDeviceList != null)
                    {
                        Tracer.Trace(TraceLevel.Information, "   _modemDeviceList.Length: " + Convert.ToString(this._modemDeviceList.Length));
                    }
                    else
                    {
                        Tracer.Trace(TraceLevel.Information, "   _modemDeviceList.Length: 0");
                    }
                    // The exit trace is written only on this success path; the timeout branch
                    // returns after its warning.
                    Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Warning, "QUAROROWrapper.AutodetectCfgQuaroro terminated for timeout");
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Converts each cached modem entry into a ModemInfo holding port, device name and device
        /// ID, keeping the array order. The result is empty when no autodetect has completed.
        /// </summary>
        public Collection<ModemInfo> GetModemDevicesList()
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                Collection<ModemInfo> CollectionModem = new Collection<ModemInfo>();

                // A null or empty modem array skips the loop and returns an empty collection,
                // never null.
                if ((this._modemDeviceList != null) && (this._modemDeviceList.Length > 0))
                {
                    UDTModemDeviceInfo dummyModem;
                    for (int i = 0; i < this._modemDeviceList.Length; i++)
                    {
                        // Each element is cast to UDTModemDeviceInfo; an element of another type
                        // throws an InvalidCastException, which the catch logs and rethrows.
                        dummyModem = (UDTModemDeviceInfo)this._modemDeviceList.GetValue(i);
                        CollectionModem.Add(new ModemInfo(dummyModem.szPort, dummyModem.szDeviceName, dummyModem.dwDeviceID));
                    }
                }


                Tracer.Trace(TraceLevel.Information, "CollectionModem.Count(): " + CollectionModem.Count);
                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return CollectionModem;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Pairs each modem with a fax device of the same name and returns one entry per matched
        /// modem, in modem order. Modems without a match are left out, and the result is empty
        /// unless both cached arrays are non-empty.
        /// </summary>
        public Collection<FAXModemInfo> GetFaxDevicesList() 
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                Collection<FAXModemInfo> collectionFAXModem = new Collection<FAXModemInfo>();

                if ((_faxDeviceList != null) &&
                    (_modemDeviceList != null) && 
                    (_faxDeviceList.Length > 0) && 
                    (_modemDeviceList.Length > 0))
                {
                    UDTFaxDeviceInfo dummyFax;
                    UDTModemDeviceInfo dummyModem;
                    for (int i = 0; i < this._modemDeviceList.Length; i++)
                    {
                        dummyModem = (UDTModemDeviceInfo)this._modemDeviceList.GetValue(i);
                        for (int j = 0; j < this._faxDeviceList.Length; j++)
                        {
                            dummyFax = (UDTFaxDeviceInfo)this._faxDeviceList.GetValue(j);
                            // Names match case-insensitively after trimming; for example "COM
                            // Modem A " matches "com modem a". The break keeps only the first
                            // matching fax device for each modem.
                            if (StringHelper.ToUpperInvariant(dummyModem.szDeviceName.Trim()) == StringHelper.ToUpperInvariant(dummyFax.szDeviceName.Trim()))
                            {
                                Tracer.Trace(TraceLevel.Information, "   dummyFax.dwDeviceID: " + dummyFax.dwDeviceID);
                                Tracer.Trace(TraceLevel.Information, "   dummyModem.dwDeviceID: " + dummyModem.dwDeviceID);
                                // The port is looked up again by name through
                                // GetPortFromDeviceName, while the ID stored is the fax device's
                                // own ID rather than the modem's.
                                collectionFAXModem.Add(new FAXModemInfo(GetPortFromDeviceName(dummyModem.szDeviceName), dummyModem.szDeviceName, dummyFax.dwDeviceID));
                                break;
                            }
                        }
                    }
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return collectionFAXModem;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Pairs each modem with an SMS device of the same name, in the same way as
        /// GetFaxDevicesList, and also reads each device's service center. Unlike the fax list,
        /// each entry stores the modem's device ID.
        /// </summary>
        public Collection<SMSModemInfo> GetSMSDevicesList() 
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                Collection<SMSModemInfo> collectionSMSModem = new Collection<SMSModemInfo>();

                if ((_smsDeviceList != null) &&
                    (_modemDeviceList != null) && 
                    (_smsDeviceList.Length > 0) && 
                    (_modemDeviceList.Length > 0))
                {
                    UDTSmsDeviceInfo dummySMS;
                    UDTModemDeviceInfo dummyModem;
                    string serviceCenter;
                    for (int i = 0; i < this._modemDeviceList.Length; i++)
                    {
                        dummyModem = (UDTModemDeviceInfo)this._modemDeviceList.GetValue(i);
                        for (int j = 0; j < this._smsDeviceList.Length; j++)
                        {
                            dummySMS = (UDTSmsDeviceInfo)this._smsDeviceList.GetValue(j);
                            if (StringHelper.ToUpperInvariant(dummyModem.szDeviceName.Trim()) == StringHelper.ToUpperInvariant(dummySMS.szDeviceName.Trim()))
                            {
                                // The service center stays empty when the configuration object is
                                // null.
                                serviceCenter = string.Empty;
                                if (_cfgQuaroroClass != null)
                                {
                                    // To read the service center, this selects the matched SMS
                                    // device on the configuration object. After the loop the
                                    // configured SMS device is the last matched one, not the
                                    // device set by SetQuaroroConfig or SaveSmsSettings.
                                    _cfgQuaroroClass.SetSmsDeviceID(dummySMS.dwDeviceID);
                                    serviceCenter = _cfgQuaroroClass.SmsServiceCenter;
                                    Tracer.Trace(TraceLevel.Information, "   serviceCenter: " + serviceCenter);
                                }
                                Tracer.Trace(TraceLevel.Information, "   dummySMS.dwDeviceID: " + dummySMS.dwDeviceID);
                                Tracer.Trace(TraceLevel.Information, "   dummyModem.dwDeviceID: " + dummyModem.dwDeviceID);
                                // The ID stored here is dummyModem.dwDeviceID, while the fax list
                                // stores the fax device's ID.
                                collectionSMSModem.Add(new SMSModemInfo(GetPortFromDeviceName(dummyModem.szDeviceName), dummyModem.szDeviceName, serviceCenter, dummyModem.dwDeviceID));
                                break;
                            }
                        }
                    }
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
                return collectionSMSModem;
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets the fax port from modemDeviceID and the fax banner; SetQuaroroConfig passes the
        /// identifier as the banner, and SendFax passes its notify ID.
        /// </summary>
        public void SaveFaxSettings(int modemDeviceID, string banner)
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, modemDeviceID, banner);
                this._cfgQuaroroClass.SetFaxDevicePort(modemDeviceID);
                this._controlQuaroroClass.FaxBanner = banner;

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, modemDeviceID, banner);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Selects the SMS device, sets the SMS notification pattern and sets the alphabet.
        /// </summary>
        public void SaveSmsSettings(int modemDeviceID, string identifier, int alphabet)
        {
            try
            {
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, modemDeviceID, identifier, alphabet);
                this._cfgQuaroroClass.SetSmsDeviceID(modemDeviceID);
                this._controlQuaroroClass.SmsNotificationPattern = identifier;
                // The int is cast straight to EN_SMS_ALPHABET; C# accepts any int in such a cast,
                // so no range check happens here.
                this._cfgQuaroroClass.SmsAlphabet = (EN_SMS_ALPHABET)alphabet;

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, modemDeviceID, identifier, alphabet);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the subject and notification pattern to the control object and the RAS and SMTP
        /// values to the configuration object.
        /// </summary>
        public void SaveEmailSettings(string globalSubject, string notificationPattern,
                string RASConnectionName, string RASUsername, string RASPassword, string SMTPFromAddress, string SMTPFromUser,
                string SMTPServerName, bool SMTPUseServerAuthentication, string SMTPServerUser, string SMTPServerUserPwd)
        {
            try
            {
                // The two password arguments are replaced by a mask in the entry trace.
                Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, globalSubject, notificationPattern, RASConnectionName, RASUsername, "********", SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, "********");
                // SMTP settings
                this._controlQuaroroClass.EMailSubject = globalSubject;
                this._controlQuaroroClass.EMailNotificationPattern = notificationPattern;
                this._cfgQuaroroClass.EmailRasConnectionName = RASConnectionName;
                this._cfgQuaroroClass.EmailRasConnectionUserId = RASUsername;
                this._cfgQuaroroClass.EmailRasConnectionPassword = RASPassword;
                this._cfgQuaroroClass.EmailSmtpFromAddress = SMTPFromAddress;
                this._cfgQuaroroClass.EmailSmtpFromUser = SMTPFromUser;
                this._cfgQuaroroClass.EmailSmtpServerName = SMTPServerName;
                // The SMTP user and password are stored only when authentication is on. Otherwise
                // both are cleared, and the values passed in are dropped.
                if (SMTPUseServerAuthentication)
                {
                    this._cfgQuaroroClass.EmailSmtpUserId = SMTPServerUser;
                    this._cfgQuaroroClass.EmailSmtpPassword = SMTPServerUserPwd;
                }
                else
                {
                    this._cfgQuaroroClass.EmailSmtpUserId = String.Empty;
                    this._cfgQuaroroClass.EmailSmtpPassword = String.Empty;
                }

                Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
                throw ex;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the port of the first cached modem whose trimmed name matches deviceName without
        /// regard to case. It returns an empty string when the modem array is null or empty or no
        /// name matches.
        /// </summary>
        private string GetPortFromDeviceName(string deviceName)
        {
            string port = string.Empty;
            if ((this._modemDeviceList != null) && (this._modemDeviceList.Length > 0))
            {
                UDTModemDeviceInfo dummyModem;
                for (int i = 0; i < this._modemDeviceList.Length; i++)
                {
                    dummyModem = (UDTModemDeviceInfo)this._modemDeviceList.GetValue(i);

                    if (StringHelper.ToUpperInvariant(dummyModem.szDeviceName.Trim()) == StringHelper.ToUpperInvariant(deviceName.Trim()))
                    {
                        port = dummyModem.szPort;
                        break;
                    }
                }
            }
            return port;
        }

        /// <summary>
        /// Polls _autoDetectComplete every 300 ms for up to 45 s and returns true when the flag was
        /// seen before the limit passed.
        /// </summary>
        private bool WaitForCompleteAutodetectCfgQuaroro()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                // Elapsed time is checked after each sleep. If the flag becomes true in the same
                // check in which the limit passes, the method still returns false.
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((!this._autoDetectComplete) && (!timeOutExpired));
            stopwatch.Stop();
            // Only the timeout state is returned. For example, a flag set after 500 ms ends the
            // loop at the second check, about 600 ms in, and the method returns true.
            return (!timeOutExpired);
        }

        /// <summary>
        /// Polls _sendSmsOperationCompleted every 300 ms for up to 180 s, with the same timing
        /// rules as the autodetect wait.
        /// </summary>
        private bool WaitForCompleteSendSmsOperation()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((!this._sendSmsOperationCompleted) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        /// <summary>
        /// Unlike the send waits, this polls the service's own stopped state and ends once the SMS
        /// service no longer reports stopped, or after 180 s.
        /// </summary>
        private bool WaitForCompleteStartSmsService()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((this._initQuaroroClass.IsSmsServiceStopped()) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        /// <summary>
        /// Same as the SMS start wait, but for the fax service state.
        /// </summary>
        private bool WaitForCompleteStartFaxService()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((this._initQuaroroClass.IsFaxServiceStopped()) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        /// <summary>
        /// Same as the SMS start wait, but for the e-mail service state.
        /// </summary>
        private bool WaitForCompleteStartEmailService()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((this._initQuaroroClass.IsEmailServiceStopped()) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        /// <summary>
        /// Polls _sendFaxOperationCompleted every 300 ms for up to 180 s; SendFax reads the result
        /// to choose between the timeout exception and the success check.
        /// </summary>
        private bool WaitForCompleteSendFaxOperation()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((!this._sendFaxOperationCompleted) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        /// <summary>
        /// Polls _sendEmailOperationCompleted every 300 ms for up to 180 s, on the same rules as
        /// the fax wait.
        /// </summary>
        private bool WaitForCompleteSendEmailOperation()
        {
            bool timeOutExpired = false;
            Stopwatch stopwatch = Stopwatch.StartNew();
            double timeoutInMilliSeconds = Convert.ToDouble(TIME_OUT_SENDING);
            do
            {
                // Wait some time.
                Thread.Sleep(WAIT_SLEEP);
                timeOutExpired = (stopwatch.Elapsed.TotalMilliseconds > timeoutInMilliSeconds) ? true : false;
            } while ((!this._sendEmailOperationCompleted) && (!timeOutExpired));
            stopwatch.Stop();
            return (!timeOutExpired);
        }

        #endregion

        #region Private events
        /// <summary>
        /// Sets the flag that ends the autodetect wait. The wait sees the change at its next check,
        /// at most 300 ms later.
        /// </summary>
        private void cfg_EvAutodetectCompleted()
        {
            Tracer.Trace(TraceLevel.Information, typeof(QUAROROWrapper), "-->" + MethodInfo.GetCurrentMethod().Name);

            this._autoDetectComplete = true;
        }

        /// <summary>
        /// Records the end of one routing: it marks the matching channel finished, stores a failure
        /// key, and recomputes the three success flags that the waiting Send method reads.
        /// </summary>
        private void controlQuaroroClass_RoutingOperationCompleted(int nTaskID, short nRouterType, short nStatus)
        {
            Tracer.Trace(TraceLevel.Information, typeof(QUAROROWrapper), "-->" + MethodInfo.GetCurrentMethod().Name);
            Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name, nTaskID, nRouterType, nStatus);
            // The short is cast to ROUTER_TYPE: 1 marks fax, 2 SMS and 3 e-mail. Any other value
            // marks nothing, but errorKey and the success flags below are still rewritten.
            switch ((ROUTER_TYPE)nRouterType)
            {
                case ROUTER_TYPE.ROUTER_TYPE_FAX:
                    this._sendFaxOperationCompleted = true;
                    break;
                case ROUTER_TYPE.ROUTER_TYPE_SMS:
                    this._sendSmsOperationCompleted = true;
                    break;
                case ROUTER_TYPE.ROUTER_TYPE_EMAIL:
                    this._sendEmailOperationCompleted = true;
                    break;
                default:
                    break;
            }

            // Success means a status of exactly 6 (ROUTING_SUCCEDEED).
            bool operationSuccessfull = (nStatus == (int)ROUTER_STATE.ROUTER_STATE_ROUTING_SUCCEDEED);
            Tracer.Trace(TraceLevel.Information, "operationSuccessfull :" + operationSuccessfull);
            if (operationSuccessfull)
            {
                this.errorKey = string.Empty;
            }
            else
            {
                // For example, status 5 gives "ROUTING_FAILED" and status 0 gives
                // "FAILED_NO_DESTINATION_LIST". A number with no enum name, such as 12, becomes
                // the text "12".
                this.errorKey = ((ROUTER_STATE)nStatus).ToString().Replace("ROUTER_STATE_", string.Empty);
            }

            // Each success flag is true only when its completed flag is set and this status
            // succeeded. Because all three are rewritten from one status, an event for one channel
            // also changes the result flag of any other channel whose completed flag is still set.
            this._sendFaxOperationCompletedSuccessFully = (this._sendFaxOperationCompleted) ? operationSuccessfull : false;
            this._sendEmailOperationCompletedSuccessFully = (this._sendEmailOperationCompleted) ? operationSuccessfull : false;
            this._sendSmsOperationCompletedSuccessFully = (this._sendSmsOperationCompleted) ? operationSuccessfull : false;

            Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
        }
        #endregion
    }
}
