/*
 * Declares the WCF contract that controls the Quaroro services and their fax, e-mail and SMS
 * channels. Each channel can be started, stopped, asked whether it is stopped, sent a message and
 * configured. Modem, fax and SMS device lists are read for setup. The start, stop, autodetect and
 * SetQuaroroConfig operations act on the Quaroro services as a whole rather than on one channel.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantRouting
    {
        [OperationContract]
        void StartQuaroroServices();

        [OperationContract]
        void StopQuaroroServices();

        [OperationContract]
        void AutodetectCfgQuaroro();

        [OperationContract]
        Collection<ModemInfo4Service> GetModemDevicesList4Service();

        [OperationContract]
        Collection<FAXModemInfo4Service> GetFaxDevicesList4Service();

        [OperationContract]
        Collection<SMSModemInfo4Service> GetSMSDevicesList4Service();

        [OperationContract]
        bool IsFaxServiceStopped();

        [OperationContract]
        bool IsEmailServiceStopped();

        [OperationContract]
        bool IsSMSServiceStopped();

        [OperationContract]
        void StartFaxService();

        [OperationContract]
        void StopFaxService();

        [OperationContract]
        void StartEmailService();

        [OperationContract]
        void StopEmailService();

        [OperationContract]
        void StartSMSService();

        [OperationContract]
        void StopSMSService();

        /// <summary>
        /// The three send operations share one shape: a destination address, the message text and a
        /// notifyID string. A caller passes the same kind of values whatever the channel.
        /// </summary>
        [OperationContract]
        void SendFax(String address, String message, String notifyID);

        [OperationContract]
        void SendEmail(String address, String message, String notifyID);

        [OperationContract]
        void SendSMS(String address, String message, String notifyID);

        [OperationContract]
        void SaveFaxSettings(int modemDeviceID, String banner);

        /// <summary>
        /// alphabet is a plain int, so the contract itself does not limit which values a caller
        /// sends.
        /// </summary>
        [OperationContract]
        void SaveSmsSettings(int modemDeviceID, String serviceCenter, String identifier, int alphabet);

        /// <summary>
        /// All e-mail settings, including the RAS and SMTP server credentials, go in one call of
        /// eleven values in a fixed order. Every call must supply all of them, even to change one.
        /// </summary>
        [OperationContract]
        void SaveEmailSettings(String globalSubject,
                                        String notificationPattern,
                                        String RASConnectionName,
                                        String RASUsername,
                                        String RASPassword,
                                        String SMTPFromAddress,
                                        String SMTPFromUser,
                                        String SMTPServerName,
                                        bool SMTPUseServerAuthentication,
                                        String SMTPServerUser,
                                        String SMTPServerUserPwd);

        [OperationContract]
        void SetQuaroroConfig();
        [OperationContract]
        void KeepAlive();
    }
}
