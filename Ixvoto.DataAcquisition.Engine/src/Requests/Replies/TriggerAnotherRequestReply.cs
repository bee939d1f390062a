namespace Ixvoto.DataAcquisition.Engine.Requests.Replies
{
    /// <summary>
    /// A reply that hands the next request of a sequence to the network interface.
    /// </summary>
    public class TriggerAnotherRequestReply<T> : DamReply where T : DamRequest
    {
        private readonly T _nextRequest;

        public TriggerAnotherRequestReply(T nextRequest)
            : base(nextRequest.ParentNetworkInterface)
        {
            _nextRequest = nextRequest;
        }

        public override void Apply()
        {
            ParentNetworkInterface.ForwardDamRequest(_nextRequest);
        }
    }
}
