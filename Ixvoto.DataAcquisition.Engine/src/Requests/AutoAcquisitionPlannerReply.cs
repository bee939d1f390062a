using System;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The end of one acquisition loop: the interface reports it and plans the next loop.
    /// </summary>
    public class AutoAcquisitionPlannerReply : DamReply
    {
        private readonly uint _loopCounter;
        private readonly uint _loopDuration;

        public AutoAcquisitionPlannerReply(NetworkInterface parentNetworkInterface, uint loopCounter, uint loopDuration)
            : base(parentNetworkInterface)
        {
            _loopCounter = loopCounter;
            _loopDuration = loopDuration;
        }

        public override void Apply()
        {
            ParentNetworkInterface.OnAcquisitionLoopCompleted(_loopCounter, _loopDuration);
        }
    }
}
