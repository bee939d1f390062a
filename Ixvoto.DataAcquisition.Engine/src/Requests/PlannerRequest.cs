using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// A request made of other requests: it plans them when it starts, hands them to the network
    /// interface, and is done when they all are.
    /// </summary>
    public abstract class PlannerRequest : DamRequest
    {
        private List<DamRequest> _plannedRequests = new List<DamRequest>();

        protected PlannerRequest(NetworkInterface parentNetworkInterface)
            : base(parentNetworkInterface)
        {
        }

        protected abstract List<DamRequest> GeneratePlannedRequests();

        protected override void CustomizedStartProcessing()
        {
            _plannedRequests = GeneratePlannedRequests() ?? new List<DamRequest>();
            foreach (DamRequest request in _plannedRequests)
            {
                ParentNetworkInterface.ForwardDamRequest(request);
            }
        }

        protected bool ArePlannedRequestsCompleted()
        {
            foreach (DamRequest request in _plannedRequests)
            {
                if (!request.IsCompleted)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void CustomizedKill()
        {
            foreach (DamRequest request in _plannedRequests)
            {
                request.Kill();
            }
        }
    }
}
