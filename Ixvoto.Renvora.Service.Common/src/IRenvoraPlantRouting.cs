/*
 * Declares routing service control: starting, stopping, autodetecting and configuring the Quaroro
 * services, and listing modem, fax and SMS devices. Fax, email and SMS channels each follow the
 * same pattern of a stopped query, a start call, a stop call, a send call and a settings save.
 */
using System;
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantRouting
    {

        void StartQuaroroServices();

        void StopQuaroroServices();

        void AutodetectCfgQuaroro();

        Collection<ModemInfo4Service> GetModemDevicesList4Service();

        Collection<FAXModemInfo4Service> GetFaxDevicesList4Service();

        Collection<SMSModemInfo4Service> GetSMSDevicesList4Service();

        Boolean IsFaxServiceStopped();

        Boolean IsEmailServiceStopped();

        Boolean IsSMSServiceStopped();

        void StartFaxService();

        void StopFaxService();

        void StartEmailService();

        void StopEmailService();

        void StartSMSService();

        void StopSMSService();

        /// <summary>
        /// The fax, SMS and email send calls share the signature address, message and notify id.
        /// </summary>
        void SendFax(String address, String message, String notifyID);

        void SendEmail(String address, String message, String notifyID);

        void SendSMS(String address, String message, String notifyID);


        void SaveFaxSettings(Int32 modemDeviceID, String banner);

        /// <summary>
        /// The alphabet is a plain Int32 with no enum constraint in this contract.
        /// </summary>
        void SaveSmsSettings(Int32 modemDeviceID, String serviceCenter, String identifier, Int32 alphabet);


        /// <summary>
        /// Holds a global subject and notification pattern plus RAS connection fields and SMTP
        /// fields. The SMTPUseServerAuthentication flag accompanies the server user and password.
        /// </summary>
        void SaveEmailSettings(String globalSubject,
            String notificationPattern,
            String RASConnectionName,
            String RASUsername,
            String RASPassword,
            String SMTPFromAddress,
            String SMTPFromUser,
            String SMTPServerName,
            Boolean SMTPUseServerAuthentication,
            String SMTPServerUser,
            String SMTPServerUserPwd);


        void SetQuaroroConfig();
    }
}
