// Stand-in for the QUARORO routing COM server (InitClass of Interop.DorveDex): starts and stops the
// fax, SMS and e-mail routing services.
namespace DorveDex
{
    public class InitClass
    {
        public virtual void StartSmsService() { QuaroroServer.SmsStarted = true; }
        public virtual void StopSmsService() { QuaroroServer.SmsStarted = false; }
        public virtual bool IsSmsServiceStopped() { return !QuaroroServer.SmsStarted; }
        public virtual void StartEmailService() { QuaroroServer.EmailStarted = true; }
        public virtual void StopEmailService() { QuaroroServer.EmailStarted = false; }
        public virtual bool IsEmailServiceStopped() { return !QuaroroServer.EmailStarted; }
        public virtual void StartFaxService() { QuaroroServer.FaxStarted = true; }
        public virtual void StopFaxService() { QuaroroServer.FaxStarted = false; }
        public virtual bool IsFaxServiceStopped() { return !QuaroroServer.FaxStarted; }
    }
}
