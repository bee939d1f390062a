using System.Collections.ObjectModel;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
	/// <summary>
	/// RoutingManagerRenvoraProxy class.
	/// </summary>
	class RoutingManagerRenvoraProxy : IRoutingManager
	{
		#region Private Members
		private IRoutingManager _routingManager = null;
		#endregion

		#region Constructor
		public RoutingManagerRenvoraProxy()
		{
			// The implementation is resolved once, when the proxy is built, rather than on first
			// call. If the file cannot be loaded, construction fails instead of a later call.
			_routingManager = ManagerHelper.ManagerProxyFactory.GetManager<IRoutingManager>("Ixvoto.Renvora.Service.Proxy.dll");
		}
		#endregion

		#region IRoutingManager Members
		/// <summary>
		/// StartQuaroroServices.
		/// </summary>
		public void StartQuaroroServices()
		{
            // All members forward unchanged to the manager resolved in the constructor and keep no
            // state of their own.
            _routingManager.StartQuaroroServices();
        }
		/// <summary>
		/// StopQuaroroServices.
		/// </summary>
		public void StopQuaroroServices()
		{
			_routingManager.StopQuaroroServices();
		}
		/// <summary>
		/// AutodetectCfgQuaroro.
		/// </summary>
		public void AutodetectCfgQuaroro()
		{
			_routingManager.AutodetectCfgQuaroro();
		}
		/// <summary>
		/// GetModemDevicesList.
		/// </summary>
		/// <returns>The modem list (ModemInfo)</returns>
		public System.Collections.ObjectModel.Collection<ModemInfo> GetModemDevicesList()
		{
			return _routingManager.GetModemDevicesList();
		}
		/// <summary>
		/// GetFaxDevicesList.
		/// </summary>
		/// <returns>The modem list (FAXModemInfo)</returns>
        public System.Collections.ObjectModel.Collection<FAXModemInfo> GetFaxDevicesList()
        {
			return _routingManager.GetFaxDevicesList();
		}
		/// <summary>
		/// GetSMSDevicesList.
		/// </summary>
		/// <returns>The modem list (SMSModemInfo)</returns>
		public System.Collections.ObjectModel.Collection<SMSModemInfo> GetSMSDevicesList()
		{
			return _routingManager.GetSMSDevicesList();
		}

		/// <summary>
		/// IsFaxServiceStopped.
		/// </summary>
		/// <returns>True if fax service is stopped. Else false.</returns>
		public bool IsFaxServiceStopped()
		{
			return _routingManager.IsFaxServiceStopped();
		}
		/// <summary>
		/// IsEmailServiceStopped.
		/// </summary>
		/// <returns>True if email service is stopped. Else false.</returns>
		public bool IsEmailServiceStopped()
		{
			return _routingManager.IsEmailServiceStopped();
		}
		/// <summary>
		/// IsSMSServiceStopped.
		/// </summary>
		/// <returns>True if sms service is stopped. Else false.</returns>
		public bool IsSMSServiceStopped()
		{
			return _routingManager.IsSMSServiceStopped();
		}

		/// <summary>
		/// StartFaxService.
		/// </summary>
		public void StartFaxService()
		{
			_routingManager.StartFaxService();
		}
		/// <summary>
		/// StopFaxService.
		/// </summary>
		public void StopFaxService()
		{
			_routingManager.StopFaxService();
		}

		/// <summary>
		/// StartEmailService.
		/// </summary>
		public void StartEmailService()
		{
			_routingManager.StartEmailService();
		}
		/// <summary>
		/// StopEmailService.
		/// </summary>
		public void StopEmailService()
		{
			_routingManager.StopEmailService();
		}

		/// <summary>
		/// StartSMSService.
		/// </summary>
		public void StartSMSService()
		{
			_routingManager.StartSMSService();
		}
		/// <summary>
		/// StopSMSService.
		/// </summary>
		public void StopSMSService()
		{
			_routingManager.StopSMSService();
		}

		/// <summary>
		/// SendFax.
		/// </summary>
		/// <param name="address">Fax recipient address</param>
		/// <param name="message">The message to send</param>
		/// <param name="notifyID">Notify ID that uses this operation</param>
		public void SendFax(string address, string message, string notifyID)
		{
			// Address, message and notifyID are passed through untouched; none of them is checked
			// here.
			_routingManager.SendFax(address, message, notifyID);
		}
		/// <summary>
		/// SendEmail.
		/// </summary>
		/// <param name="address">Email recipient address</param>
		/// <param name="message">The message to send</param>
		/// <param name="notifyID">Notify ID that uses this operation</param>
		public void SendEmail(string address, string message, string notifyID)
		{
			_routingManager.SendEmail(address, message, notifyID);
		}
		/// <summary>
		/// SendSMS.
		/// </summary>
		/// <param name="address">SMS recipient address</param>
		/// <param name="message">The message to send</param>
		/// <param name="notifyID">Notify ID that uses this operation</param>
		public void SendSMS(string address, string message, string notifyID)
		{
			_routingManager.SendSMS(address, message, notifyID);
		}

		/// <summary>
		/// SaveFaxSettings.
		/// </summary>
		/// <param name="modemDeviceID">The device ID of the modem to use for fax service</param>
		/// <param name="banner">Configuration banner for fax service</param>
		public void SaveFaxSettings(int modemDeviceID, string banner)
		{
			// The modem device ID is expected to match a device from GetFaxDevicesList; this proxy
			// does not check that.
			_routingManager.SaveFaxSettings(modemDeviceID, banner);
		}
		/// <summary>
		/// SaveSmsSettings.
		/// </summary>
		/// <param name="modemDeviceID">The device ID of the modem to use for sms service</param>
		/// <param name="serviceCenter"></param>
		/// <param name="identifier"></param>
		/// <param name="alphabet"></param>
		public void SaveSmsSettings(int modemDeviceID, string serviceCenter, 
							string identifier, int alphabet)
		{
			// The alphabet value is passed on as a plain int, and this proxy neither checks nor
			// maps it.
			_routingManager.SaveSmsSettings(modemDeviceID, serviceCenter, identifier, alphabet);
		}
		/// <summary>
		/// SaveEmailSettings.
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
		public void SaveEmailSettings(string globalSubject, string notificationPattern,
										string RASConnectionName, string RASUsername, string RASPassword,
										string SMTPFromAddress, string SMTPFromUser, string SMTPServerName,
										bool SMTPUseServerAuthentication, string SMTPServerUser,
										string SMTPServerUserPwd)
		{
			// The account passwords are handed on as plain strings in the same order as the
			// parameters, so the argument order must match the interface exactly.
			_routingManager.SaveEmailSettings(globalSubject, notificationPattern, RASConnectionName, RASUsername, RASPassword,
				SMTPFromAddress, SMTPFromUser, SMTPServerName, SMTPUseServerAuthentication, SMTPServerUser, SMTPServerUserPwd);
		}

		/// <summary>
		/// SetQuaroroConfig.
		/// </summary>
		public void SetQuaroroConfig()
		{
			_routingManager.SetQuaroroConfig();
		}
		#endregion
	}
}
