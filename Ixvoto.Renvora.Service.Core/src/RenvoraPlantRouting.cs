/*
 * Exposes plant-routing operations by forwarding each call to the QuaroroManager held in a
 * ServiceContainer. These operations configure, start and stop the fax, e-mail and SMS channels,
 * list modem devices, send messages and save channel settings. Every public method has the same
 * shape: trace entry, delegate, trace exit. On any exception it traces the error, writes it to the
 * container's event log when one is present, and rethrows it wrapped in PlantException. The save
 * methods first hand the values to the manager and only then persist them as name/value pairs
 * through the container's GenericSettingsManager. The SMS save also brackets its work with a stop
 * and a restart of the SMS service.
 */
#region Using directives

using System;
using System.Reflection;
using System.Collections.ObjectModel;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Trace;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Renvora.Common.BusinessObjects;

#endregion

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Its only instance state is the container reference. All real work happens in the managers
    /// reached through it, so the methods can be called in any order except where one documents a
    /// sequence.
    /// </summary>
    public class RenvoraPlantRouting : IRenvoraPlantRouting
    {
        /// <summary>
        /// The container is stored without a null check. QuaroroManager, GenericSettingsManager and
        /// EventLog are read from it on each call rather than cached here.
        /// </summary>
        public RenvoraPlantRouting(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }

        #region Quaroro specific actions

        /// <summary>
        /// Applies the Quaroro configuration without starting anything. StartQuaroroServices
        /// repeats this step itself, so callers starting services need not call both.
        /// </summary>
        public void SetQuaroroConfig()
        {
            // The try also covers the entry trace, so a failure while tracing is reported and
            // wrapped the same way as a failure in the manager.
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                // All behaviour comes from the manager; this wrapper adds only tracing and error
                // translation.
                _serviceContainer.QuaroroManager.SetQuaroroConfig();

                // Reached only when the manager call returns normally. A failing call leaves an
                // entry trace with no matching exit trace.
                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                // The error trace comes first, so the exception is recorded even when no event log
                // is configured.
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                // EventLog may be null. The check skips the entry instead of throwing a second
                // exception from inside the catch block.
                if (_serviceContainer.EventLog != null)
                {
                    // e.ToString() writes the exception type, message, stack trace and any inner
                    // exceptions as one Error entry.
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                // Callers receive a PlantException built from the caught exception instead of the
                // manager's own exception type, so handlers above this class should catch
                // PlantException.
                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Every call runs SetQuaroroConfig before starting. If the configuration step throws, the
        /// start is not attempted and the error is wrapped like any other.
        /// </summary>
        public void StartQuaroroServices()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.SetQuaroroConfig();
                // Runs only after SetQuaroroConfig returned without error.
                _serviceContainer.QuaroroManager.StartQuaroroServices();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Stops the services without touching configuration; a later StartQuaroroServices applies
        /// the configuration again before starting.
        /// </summary>
        public void StopQuaroroServices()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StopQuaroroServices();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so whatever is detected stays inside the
        /// manager; only a failure is visible to the caller.
        /// </summary>
        public void AutodetectCfgQuaroro()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.AutodetectCfgQuaroro();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Returns device descriptions converted to ModemInfo4Service, so callers get the
        /// service-facing type rather than the manager's ModemInfo objects.
        /// </summary>
        public Collection<ModemInfo4Service> GetModemDevicesList4Service()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                // The manager's list is held only long enough to be converted below.
                Collection<ModemInfo> modemsInfo = _serviceContainer.QuaroroManager.GetModemDevicesList();

                // The exit trace is written before the conversion. An exception thrown by
                // ConversionUtility therefore follows an exit trace, yet it is still caught and
                // wrapped below.
                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                // This method does not check for a null or empty manager result; how either is
                // converted is left to ConversionUtility.
                return ConversionUtility.ConvertModemInfoCollection2Service(modemsInfo);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Same shape as the modem list, but uses FAXModemInfo and its own converter.
        /// </summary>
        public Collection<FAXModemInfo4Service> GetFaxDevicesList4Service()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                // Fax devices come from a separate manager query, not from a filter over the modem
                // list.
                Collection<FAXModemInfo> modemsInfo = _serviceContainer.QuaroroManager.GetFaxDevicesList();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                return ConversionUtility.ConvertFaxModemInfoCollection2Service(modemsInfo);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// SMS counterpart of the modem and fax lists; here too the conversion runs after the exit
        /// trace.
        /// </summary>
        public Collection<SMSModemInfo4Service> GetSMSDevicesList4Service()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                Collection<SMSModemInfo> modemsInfo = _serviceContainer.QuaroroManager.GetSMSDevicesList();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                return ConversionUtility.ConvertSmsModemInfoCollection2Service(modemsInfo);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Passes the manager's answer through unchanged. A failed query surfaces as
        /// PlantException, not as true or false, so callers cannot read a failure as a running
        /// service.
        /// </summary>
        public bool IsFaxServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                // The result is captured first so that the exit trace can be written before
                // returning it.
                bool result = _serviceContainer.QuaroroManager.IsFaxServiceStopped();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                return result;
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Same pattern as IsFaxServiceStopped, for the e-mail channel.
        /// </summary>
        public bool IsEmailServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                bool result = _serviceContainer.QuaroroManager.IsEmailServiceStopped();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                return result;
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Same pattern as IsFaxServiceStopped, for the SMS channel.
        /// </summary>
        public bool IsSMSServiceStopped()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                bool result = _serviceContainer.QuaroroManager.IsSMSServiceStopped();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                return result;
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Starts only the fax channel and does not apply the configuration again, unlike
        /// StartQuaroroServices.
        /// </summary>
        public void StartFaxService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StartFaxService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Requests a stop of the fax channel alone; the e-mail and SMS calls are separate.
        /// </summary>
        public void StopFaxService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StopFaxService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Starts the e-mail channel without applying the configuration again.
        /// </summary>
        public void StartEmailService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StartEmailService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Stops the e-mail channel; SaveEmailSettings does not call this before saving.
        /// </summary>
        public void StopEmailService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StopEmailService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// SaveSmsSettings restarts SMS through the manager directly rather than through this
        /// method, so that restart produces no trace from here.
        /// </summary>
        public void StartSMSService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StartSMSService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// SaveSmsSettings performs the same manager stop internally before it writes new SMS
        /// settings.
        /// </summary>
        public void StopSMSService()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);

                _serviceContainer.QuaroroManager.StopSMSService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        #endregion

        #region Execution actions

        /// <summary>
        /// notifyID is handed to the manager but left out of the entry and exit traces, which
        /// record only the address and the message.
        /// </summary>
        public void SendFax(string address, string message, string notifyID)
        {
            try
            {
                // The full message body is written to the trace on entry and again on exit.
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);

                // Any delivery failure reported by the manager as an exception reaches the caller
                // as PlantException.
                _serviceContainer.QuaroroManager.SendFax(address, message, notifyID);

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// E-mail counterpart of SendFax, with the same arguments and the same tracing of address
        /// and message.
        /// </summary>
        public void SendEmail(string address, string message, string notifyID)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);

                _serviceContainer.QuaroroManager.SendEmail(address, message, notifyID);

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// SMS counterpart of SendFax; notifyID again goes to the manager only.
        /// </summary>
        public void SendSMS(string address, string message, string notifyID)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);

                _serviceContainer.QuaroroManager.SendSMS(address, message, notifyID);

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, address, message);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        #endregion

        #region Save configurations

        private static object _synch = new object();

        /// <summary>
        /// Pushes the fax settings to the manager first and records FaxDeviceID, FaxBanner and
        /// FaxEnabled only afterwards. If the manager call throws, none of the three keys is
        /// written. If a later write fails, the keys written before it stay saved.
        /// </summary>
        public void SaveFaxSettings(int modemDeviceID, string banner)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, modemDeviceID, banner);

                // The manager receives the settings before anything is persisted, so stored values
                // reflect only settings it accepted.
                _serviceContainer.QuaroroManager.SaveFaxSettings(modemDeviceID, banner);

                // The device ID is stored as decimal text; for example, 3 becomes "3".
                GenericSetting setting = new GenericSetting("FaxDeviceID", modemDeviceID.ToString());

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("FaxBanner", banner);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // Each successful save marks fax as enabled with "1"; no method here writes "0" to
                // this key.
                setting = new GenericSetting("FaxEnabled", "1");

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, modemDeviceID, banner);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Stops SMS, hands the settings to the manager, writes five keys, then restarts SMS. If
        /// any step after the stop throws, the restart is skipped. serviceCenter is not passed to
        /// the manager; it is only stored as SmsServiceCenter.
        /// </summary>
        public void SaveSmsSettings(int modemDeviceID, string serviceCenter, string identifier, int alphabet)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, modemDeviceID, serviceCenter, identifier, alphabet);

                // The stop comes before the manager receives the new settings, and this order must
                // be kept if steps are added.
                _serviceContainer.QuaroroManager.StopSMSService();
                // The manager gets the device, identifier and alphabet; the same identifier is
                // stored below under the key SmsNotificationCode.
                _serviceContainer.QuaroroManager.SaveSmsSettings(modemDeviceID, identifier, alphabet);

                // Stored as decimal text, for example 2 becomes "2".
                GenericSetting setting = new GenericSetting("SmsDeviceID", modemDeviceID.ToString());

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // The only place serviceCenter is used in this method.
                setting = new GenericSetting("SmsServiceCenter", serviceCenter);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SmsEnabled", "1");

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SmsNotificationCode", identifier);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // The alphabet is stored as decimal text; its meaning is interpreted elsewhere,
                // not here.
                setting = new GenericSetting("SmsAlphabet", alphabet.ToString());

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // Reached only when every write above succeeded, so the service is restarted only
                // with a complete set of stored settings.
                _serviceContainer.QuaroroManager.StartSMSService();

                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, modemDeviceID, serviceCenter, identifier, alphabet);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Forwards all eleven values to the manager, then stores twelve generic settings: the nine
        /// string values other than notificationPattern, the authentication flag, and the fixed
        /// EmailEnabled and EmailAvailable flags. notificationPattern goes to the manager only.
        /// Unlike the SMS save, no service is stopped or restarted here.
        /// </summary>
        public void SaveEmailSettings(
                string globalSubject
                , string notificationPattern
                , string RASConnectionName
                , string RASUsername
                , string RASPassword
                , string SMTPFromAddress
                , string SMTPFromUser
                , string SMTPServerName
                , bool SMTPUseServerAuthentication
                , string SMTPServerUser
                , string SMTPServerUserPwd)
        {
            try
            {
                // Both passwords are replaced with "*****" in the entry trace; every other
                // argument is traced as given.
                Tracer.Entering(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name, globalSubject, notificationPattern, RASConnectionName, RASUsername, "*****",
                    SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, "*****");

                // The real passwords are passed to the manager unmasked.
                _serviceContainer.QuaroroManager.SaveEmailSettings(globalSubject, notificationPattern, RASConnectionName, RASUsername, RASPassword,
                    SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, SMTPServerUserPwd);

                // Key names differ in case, such as "EMailSubject" versus "EmailEnabled". Readers
                // look the keys up by this exact text, so they must not be normalised.
                GenericSetting setting = new GenericSetting("EMailSubject", globalSubject);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // Both EmailEnabled and EmailAvailable are set to "1" on every successful save.
                setting = new GenericSetting("EmailEnabled", "1");

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("EmailAvailable", "1");

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("RASConnectionName", RASConnectionName);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // The key is RASUserName with a capital N, while the parameter is RASUsername.
                setting = new GenericSetting("RASUserName", RASUsername);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // The masking applies only to the trace; the password is stored as passed.
                setting = new GenericSetting("RASPassword", RASPassword);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SMTPFromAddress", SMTPFromAddress);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SMTPFromUser", SMTPFromUser);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SMTPServerName", SMTPServerName);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // The flag is stored as text: true becomes "1" and false becomes "0", matching the
                // "1" used by the enabled keys.
                setting = new GenericSetting("SMTPServerAuthentication", SMTPUseServerAuthentication ? "1" : "0");

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                setting = new GenericSetting("SMTPServerUser", SMTPServerUser);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // This is the last write; a failure before it leaves the earlier keys saved and
                // the later ones unchanged.
                setting = new GenericSetting("SMTPServerUserPwd", SMTPServerUserPwd);

                _serviceContainer.GenericSettingsManager.SaveGenericSetting(setting);

                // Unlike the entry trace, the exit trace carries no arguments, so nothing needs
                // masking here.
                Tracer.Exiting(typeof(RenvoraPlantRouting), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        #endregion

        /// <summary>
        /// Assigned only in the constructor. It is the sole route to the Quaroro manager, the
        /// settings manager and the event log.
        /// </summary>
        private ServiceContainer _serviceContainer;
    }
}
