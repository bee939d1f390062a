/*
 * Exposes the plant's routing operations to service clients: starting and stopping the fax, e-mail
 * and SMS services, sending through them, listing modem devices, and saving their settings. Each
 * call is forwarded to the PlantRouting object reached through the static
 * RenvoraService._serviceCore.RenvoraPlant chain. Every public operation first calls
 * checkIntegrity with its own name and only then invokes the routing object, passing arguments and
 * return values through unchanged. One shared instance serves all clients, and calls may run
 * concurrently. The class keeps no fields, so its only shared state is the static core it reads.
 * KeepAlive is the one operation that performs the check with tracing switched off.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

using Ixvoto.Common;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// Implementation of interface 'IWCFRenvoraServicePlantRouting'
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFRenvoraServicePlantRouting : IWCFRenvoraServicePlantRouting
    {
        /// <summary>
        /// Overload used by every operation except KeepAlive. Each caller evaluates
        /// System.Reflection.MethodBase.GetCurrentMethod().Name in its own body and passes it in,
        /// so the message names the public operation, for example "SendSMS", rather than
        /// checkIntegrity. The method returns normally when the chain is complete and throws
        /// otherwise, so the forwarding line after the call in each operation runs only on success.
        /// </summary>
        private void checkIntegrity(String callingMethodName)
        {
            // Defaults to tracing enabled, so a refused call is both logged at ERROR level and
            // thrown.
            checkIntegrity(callingMethodName, true);
        }

        /// <summary>
        /// Shared precondition for every operation in this class. It returns silently when the
        /// core, the plant and its PlantRouting all exist, and otherwise throws PlantException.
        /// enableTrace only decides whether the refusal is also written to the trace; the exception
        /// is thrown either way. The check tests PlantRouting, not PlantMonitor, so this service's
        /// availability depends only on the routing object being present.
        /// </summary>
        private void checkIntegrity(String callingMethodName, bool enableTrace)
        {
            // Short-circuit evaluation tests each link only after the previous one is known to be
            // non-null, so reading RenvoraPlant or PlantRouting here cannot itself raise a
            // NullReferenceException. Example: with _serviceCore set but RenvoraPlant null, the
            // second test is true and the third is never evaluated, so the method goes straight to
            // the refusal branch.
            if ((RenvoraService._serviceCore == null) ||
                (RenvoraService._serviceCore.RenvoraPlant == null) ||
                (RenvoraService._serviceCore.RenvoraPlant.PlantRouting == null))
            {
                // Skipped when enableTrace is false, which is the KeepAlive path. Otherwise the
                // logged text is callingMethodName followed by " - " and the SERVICE_IS_BUSY text;
                // for StopFaxService it starts "StopFaxService - ".
                if (enableTrace) Tracer.Trace(TraceLevel.ERROR, this, callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
                // The exception carries the same text as the trace entry and a null second
                // argument. It propagates out of the public operation before the PlantRouting call
                // is reached, so a refused SendFax, SaveEmailSettings or other operation makes no
                // call on the routing layer.
                throw new PlantException(callingMethodName + " - " + EnglishMessageConstants.SERVICE_IS_BUSY.Get(new object[0]), null);
            }
        }

        #region IWCFRenvoraServicePlantRouting Members

        /// <summary>
        /// Method StartQuaroroServices()
        /// </summary>
        public void StartQuaroroServices()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StartQuaroroServices();
        }

        /// <summary>
        /// Method StopQuaroroServices()
        /// </summary>
        public void StopQuaroroServices()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StopQuaroroServices();
        }

        /// <summary>
        /// Method AutodetectCfgQuaroro()
        /// </summary>
        public void AutodetectCfgQuaroro()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.AutodetectCfgQuaroro();
        }

        /// <summary>
        /// Method GetModemDevicesList4Service()
        /// </summary>
        public Collection<ModemInfo4Service> GetModemDevicesList4Service()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.GetModemDevicesList4Service();
        }

        /// <summary>
        /// Method GetFaxDevicesList4Service()
        /// </summary>
        public Collection<FAXModemInfo4Service> GetFaxDevicesList4Service()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.GetFaxDevicesList4Service();
        }

        /// <summary>
        /// Method GetSMSDevicesList4Service()
        /// </summary>
        public Collection<SMSModemInfo4Service> GetSMSDevicesList4Service()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.GetSMSDevicesList4Service();
        }

        /// <summary>
        /// Method IsFaxServiceStopped()
        /// </summary>
        public bool IsFaxServiceStopped()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.IsFaxServiceStopped();
        }

        /// <summary>
        /// Method IsEmailServiceStopped()
        /// </summary>
        public bool IsEmailServiceStopped()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.IsEmailServiceStopped();
        }

        /// <summary>
        /// Method IsSMSServiceStopped()
        /// </summary>
        public bool IsSMSServiceStopped()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            return RenvoraService._serviceCore.RenvoraPlant.PlantRouting.IsSMSServiceStopped();
        }

        /// <summary>
        /// Method StartFaxService()
        /// </summary>
        public void StartFaxService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StartFaxService();
        }

        /// <summary>
        /// Method StopFaxService()
        /// </summary>
        public void StopFaxService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StopFaxService();
        }

        /// <summary>
        /// Method StartEmailService()
        /// </summary>
        public void StartEmailService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StartEmailService();
        }

        /// <summary>
        /// Method StopEmailService()
        /// </summary>
        public void StopEmailService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StopEmailService();
        }

        /// <summary>
        /// Method StartSMSService()
        /// </summary>
        public void StartSMSService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StartSMSService();
        }

        /// <summary>
        /// Method StopSMSService()
        /// </summary>
        public void StopSMSService()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.StopSMSService();
        }

        /// <summary>
        /// Method SendFax(String address, String message, String notifyID)
        /// </summary>
        public void SendFax(String address, String message, String notifyID)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SendFax(address, message, notifyID);
        }

        /// <summary>
        /// Method SendEmail(String address, String message, String notifyID)
        /// </summary>
        public void SendEmail(String address, String message, String notifyID)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SendEmail(address, message, notifyID);
        }

        /// <summary>
        /// Method SendSMS(String address, String message, String notifyID)
        /// </summary>
        public void SendSMS(String address, String message, String notifyID)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SendSMS(address, message, notifyID);
        }

        /// <summary>
        /// Method SaveFaxSettings(Int32 modemDeviceID, String banner)
        /// </summary>
        public void SaveFaxSettings(Int32 modemDeviceID, String banner)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SaveFaxSettings(modemDeviceID, banner);
        }

        /// <summary>
        /// Method SaveSmsSettings(Int32 modemDeviceID, String serviceCenter, String identifier, Int32 alphabet)
        /// </summary>
        public void SaveSmsSettings(Int32 modemDeviceID, String serviceCenter, String identifier, Int32 alphabet)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SaveSmsSettings(modemDeviceID, serviceCenter, identifier, alphabet);
        }

        /// <summary>
        /// Method SaveEmailSettings(
        ///                         String globalSubject,
        ///                         String notificationPattern,
        ///                         String RASConnectionName,
        ///                         String RASUsername,
        ///                         String RASPassword,
        ///                         String SMTPFromAddress,
        ///                         String SMTPFromUser,
        ///                         String SMTPServerName,
        ///                         Boolean SMTPUseServerAuthentication,
        ///                         String SMTPServerUser,
        ///                         String SMTPServerUserPwd)
        /// </summary>
        public void SaveEmailSettings(
                                String globalSubject,
                                String notificationPattern,
                                String RASConnectionName,
                                String RASUsername,
                                String RASPassword,
                                String SMTPFromAddress,
                                String SMTPFromUser,
                                String SMTPServerName,
                                Boolean SMTPUseServerAuthentication,
                                String SMTPServerUser,
                                String SMTPServerUserPwd)
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SaveEmailSettings(
                                                                    globalSubject,
                                                                    notificationPattern,
                                                                    RASConnectionName,
                                                                    RASUsername,
                                                                    RASPassword,
                                                                    SMTPFromAddress,
                                                                    SMTPFromUser,
                                                                    SMTPServerName,
                                                                    SMTPUseServerAuthentication,
                                                                    SMTPServerUser,
                                                                    SMTPServerUserPwd
                                                                    );
        }

        /// <summary>
        /// Method SetQuaroroConfig()
        /// </summary>
        public void SetQuaroroConfig()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.PlantRouting.SetQuaroroConfig();
        }
        #endregion

        #region IWCFRenvoraServicePlantRouting - Common Members
        /// <summary>
        /// Method KeepAlive()
        /// </summary>
        public void KeepAlive()
        {
            //Checks
            checkIntegrity(System.Reflection.MethodBase.GetCurrentMethod().Name, false);

            //Invocation
            RenvoraService._serviceCore.RenvoraPlant.KeepAlive();
        }
        #endregion
    }
}
