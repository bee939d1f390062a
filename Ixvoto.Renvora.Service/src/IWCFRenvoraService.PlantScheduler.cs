/*
 * Declares the WCF contract a client uses to start, stop, enable or disable the plant scheduler
 * and to read its state, with KeepAlive as a separate operation.
 */
using System.ServiceModel;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantScheduler
    {
        [OperationContract]
        bool Start();

        [OperationContract]
        bool Stop();

        [OperationContract]
        bool IsEnabled();

        [OperationContract]
        bool IsRunning();

        [OperationContract]
        void Enable();

        [OperationContract]
        void Disable();

        [OperationContract]
        SchedulerStatus GetSchedulerStatus();

        [OperationContract]
        void KeepAlive();
    }
}
