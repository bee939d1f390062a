// Stand-in for the QUARORO routing COM server (ConfigClass of Interop.DorveDex): device detection
// finds no modem on this machine (no fax or SMS support); the settings are kept as given.
using System;
using System.Threading;

namespace DorveDex
{
    public class ConfigClass
    {
        private _IConfigEvents_EvAutodetectCompletedEventHandler _evAutodetectCompleted;

        public virtual void StartDeviceAutodetect()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                _IConfigEvents_EvAutodetectCompletedEventHandler completed = _evAutodetectCompleted;
                if (completed != null) completed();
            });
        }

        public virtual bool IsFaxSupportAvailable() { return false; }
        public virtual bool IsSmsSupportAvailable() { return false; }
        public virtual bool GetFaxDevicesList(out Array list) { list = new UDTFaxDeviceInfo[0]; return false; }
        public virtual bool GetSmsDevicesList(out Array list) { list = new UDTSmsDeviceInfo[0]; return false; }
        public virtual bool GetModemDevicesList(out Array list) { list = new UDTModemDeviceInfo[0]; return false; }
        public virtual void SetFaxDevicePort(int nDeviceID) { }
        public virtual void SetSmsDeviceID(int nDeviceID) { }
        public virtual string SmsServiceCenter { get { return string.Empty; } }
        public virtual EN_SMS_ALPHABET SmsAlphabet { get; set; }
        public virtual string EmailRasConnectionName { get; set; }
        public virtual string EmailRasConnectionUserId { get; set; }
        public virtual string EmailRasConnectionPassword { get; set; }
        public virtual string EmailSmtpFromAddress { get; set; }
        public virtual string EmailSmtpFromUser { get; set; }
        public virtual string EmailSmtpServerName { get; set; }
        public virtual string EmailSmtpUserId { get; set; }
        public virtual string EmailSmtpPassword { get; set; }

        public virtual void add_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate) { _evAutodetectCompleted += PassedDelegate; }
        public virtual void remove_EvAutodetectCompleted(_IConfigEvents_EvAutodetectCompletedEventHandler PassedDelegate) { _evAutodetectCompleted -= PassedDelegate; }
    }
}
