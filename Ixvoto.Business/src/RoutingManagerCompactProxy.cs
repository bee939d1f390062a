/*
 * Implements IRoutingManager as a pass-through to an instance from Ixvoto.Compact.Supervisor,
 * obtained lazily through the Remote property and kept per object. Every member shares that one
 * instance: service start, stop and status, the Quaroro calls, device listing, message sending and
 * settings. Nothing is validated, buffered or retried here, and exceptions from the inner manager
 * reach the caller directly.
 */
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using System.Collections.ObjectModel;

namespace Ixvoto.Business
{
    /// <summary>
    /// Forwards notification routing and fax, email and SMS service control to
    /// Ixvoto.Compact.Supervisor.
    /// </summary>
    class RoutingManagerCompactProxy : IRoutingManager
    {
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        protected IRoutingManager _remote;
        protected IRoutingManager Remote
        {
            // A null result from GetInstanceOfInterface is not stored, so the lookup runs again on
            // the next read; a value set through the setter bypasses the lookup.
            get
            {
                // Costruzione IRoutingManager correlato alla dll Ixvoto.Compact.Supervisor.
                if (_remote == null)
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    _remote = AssemblyHelper.GetInstanceOfInterface<IRoutingManager>(assembly);
                }
                return _remote;
            }
            set
            {
                _remote = value;
            }
        }


        #region IRoutingManager Members

        /// <summary>
        /// This class tracks no running state, so the Is...Stopped queries below always ask the
        /// inner manager rather than remembering earlier start or stop calls.
        /// </summary>
        public void StartQuaroroServices()
        {
            Remote.StartQuaroroServices();
        }

        public void StopQuaroroServices()
        {
            Remote.StopQuaroroServices();
        }

        public void AutodetectCfgQuaroro()
        {
            Remote.AutodetectCfgQuaroro();
        }

        public Collection<ModemInfo> GetModemDevicesList()
        {
            return Remote.GetModemDevicesList();
        }

        public Collection<FAXModemInfo> GetFaxDevicesList()
        {
            return Remote.GetFaxDevicesList();
        }

        public Collection<SMSModemInfo> GetSMSDevicesList()
        {
            return Remote.GetSMSDevicesList();
        }

        public bool IsFaxServiceStopped()
        {
            return Remote.IsFaxServiceStopped();
        }

        public bool IsEmailServiceStopped()
        {
            return Remote.IsEmailServiceStopped();
        }

        public bool IsSMSServiceStopped()
        {
            return Remote.IsSMSServiceStopped();
        }

        public void StartFaxService()
        {
            Remote.StartFaxService();
        }

        public void StopFaxService()
        {
            Remote.StopFaxService();
        }

        public void StartEmailService()
        {
            Remote.StartEmailService();
        }

        public void StopEmailService()
        {
            Remote.StopEmailService();
        }

        public void StartSMSService()
        {
            Remote.StartSMSService();
        }

        public void StopSMSService()
        {
            Remote.StopSMSService();
        }

        /// <summary>
        /// address, message and notifyId are forwarded in the same order for fax, email and SMS
        /// alike.
        /// </summary>
        public void SendFax(string address, string message, string notifyId)
        {
            Remote.SendFax(address, message, notifyId);
        }

        public void SendEmail(string address, string message, string notifyId)
        {
            Remote.SendEmail(address, message, notifyId);
        }

        public void SendSMS(string address, string message, string notifyId)
        {
            Remote.SendSMS(address, message, notifyId);
        }

        public void SaveFaxSettings(int modemDeviceId, string banner)
        {
            Remote.SaveFaxSettings(modemDeviceId, banner);
        }

        /// <summary>
        /// alphabet stays an int and is passed as given; no range is enforced here.
        /// </summary>
        public void SaveSmsSettings(int modemDeviceId, string serviceCenter, string identifier, int alphabet)
        {
            Remote.SaveSmsSettings(modemDeviceId, serviceCenter, identifier, alphabet);
        }

        /// <summary>
        /// All eleven email and RAS settings, including both passwords, are forwarded in the
        /// declared order; since most are strings, reordering arguments here would silently swap
        /// values.
        /// </summary>
        public void SaveEmailSettings(string globalSubject, string notificationPattern, string rasConnectionName, string rasUsername, string rasPassword, string smtpFromAddress, string smtpFromUser, string smtpServerName, bool smtpUseServerAuthentication, string smtpServerUser, string smtpServerUserPwd)
        {
            Remote.SaveEmailSettings(globalSubject, notificationPattern, rasConnectionName, rasUsername, rasPassword, smtpFromAddress, smtpFromUser, smtpServerName, smtpUseServerAuthentication, smtpServerUser, smtpServerUserPwd);
        }

        public void SetQuaroroConfig()
        {
            Remote.SetQuaroroConfig();
        }

        #endregion
    }
}
