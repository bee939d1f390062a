// Stand-in for the QUARORO routing COM server (QuaroroControlClass of Interop.DorveDex): each message
// handed to it is written to a file of the outbox folder (router, notify id, address, subject or
// banner, text), then RoutingOperationCompleted reports it on a worker thread: routed, or refused
// when that routing service is not started.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace DorveDex
{
    public class QuaroroControlClass
    {
        private const short ROUTER_TYPE_FAX = 1;
        private const short ROUTER_TYPE_SMS = 2;
        private const short ROUTER_TYPE_EMAIL = 3;
        private const short ROUTER_STATE_FAILED_ROUTER_INACTIVE = 4;
        private const short ROUTER_STATE_ROUTING_SUCCEDEED = 6;

        private static int _lastTaskId;
        private _IQuaroroControlEvents_RoutingOperationCompletedEventHandler _routingOperationCompleted;

        public virtual string EMailSubject { get; set; }
        public virtual string EMailNotificationPattern { get; set; }
        public virtual string SmsNotificationPattern { get; set; }
        public virtual string FaxBanner { get; set; }

        public virtual void SendSms(int nRouterIndex, string bstrNotifyID, string bstrAddress, string bstrMessage)
        {
            Route(ROUTER_TYPE_SMS, QuaroroServer.SmsStarted, bstrNotifyID, bstrAddress, SmsNotificationPattern, bstrMessage);
        }

        public virtual void SendEmail(int nRouterIndex, string bstrNotifyID, string bstrAddress, string bstrMessage)
        {
            Route(ROUTER_TYPE_EMAIL, QuaroroServer.EmailStarted, bstrNotifyID, bstrAddress, EMailSubject, bstrMessage);
        }

        public virtual void SendFax(int nRouterType, string bstrNotifyID, string bstrAddress, string bstrMessage)
        {
            Route(ROUTER_TYPE_FAX, QuaroroServer.FaxStarted, bstrNotifyID, bstrAddress, FaxBanner, bstrMessage);
        }

        public virtual void add_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate) { _routingOperationCompleted += PassedDelegate; }
        public virtual void remove_RoutingOperationCompleted(_IQuaroroControlEvents_RoutingOperationCompletedEventHandler PassedDelegate) { _routingOperationCompleted -= PassedDelegate; }

        private void Route(short routerType, bool started, string notifyID, string address, string heading, string message)
        {
            int taskId = Interlocked.Increment(ref _lastTaskId);
            short status = ROUTER_STATE_FAILED_ROUTER_INACTIVE;
            if (started)
            {
                string kind = routerType == ROUTER_TYPE_FAX ? "fax" : routerType == ROUTER_TYPE_SMS ? "sms" : "email";
                string file = Path.Combine(QuaroroServer.Outbox, string.Format("{0}-{1:yyyyMMddHHmmssfff}-{2}.txt", kind, DateTime.Now, taskId));
                StringBuilder text = new StringBuilder();
                text.AppendLine("Router: " + kind);
                text.AppendLine("NotifyID: " + notifyID);
                text.AppendLine("To: " + address);
                text.AppendLine("Subject: " + heading);
                text.AppendLine();
                text.AppendLine(message);
                File.WriteAllText(file, text.ToString());
                status = ROUTER_STATE_ROUTING_SUCCEDEED;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                _IQuaroroControlEvents_RoutingOperationCompletedEventHandler completed = _routingOperationCompleted;
                if (completed != null) completed(taskId, routerType, status);
            });
        }
    }
}
