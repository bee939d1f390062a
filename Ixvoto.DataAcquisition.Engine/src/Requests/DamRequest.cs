using System;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// A piece of work a network interface carries out: it starts, puts its bus accesses on the
    /// bus, and is polled until it gives its reply.
    /// </summary>
    public abstract class DamRequest
    {
        private readonly NetworkInterface _parentNetworkInterface;

        /// <summary>
        /// The bus accesses whose replies the request waits for.
        /// </summary>
        protected List<FieldBusAccess> _listOfFieldBusAccesses = new List<FieldBusAccess>();

        protected DamRequest(NetworkInterface parentNetworkInterface)
        {
            _parentNetworkInterface = parentNetworkInterface;
        }

        public NetworkInterface ParentNetworkInterface
        {
            get { return _parentNetworkInterface; }
        }

        /// <summary>
        /// True once the request gave its reply or was killed.
        /// </summary>
        public bool IsCompleted { get; private set; }

        /// <summary>
        /// Raised when the network interface has applied a reply of the request.
        /// </summary>
        internal event EventHandler<EventArgs<DamReply>> Replied;

        internal void OnReplied(DamReply reply)
        {
            if (Replied != null)
            {
                Replied(this, new EventArgs<DamReply>(reply));
            }
        }

        #region Processing
        internal void StartProcessing()
        {
            CustomizedStartProcessing();
        }

        /// <summary>
        /// The reply once the request is done, or a progress reply; null while it still works.
        /// </summary>
        internal DamReply TryFinalize()
        {
            if (IsCompleted)
            {
                return null;
            }
            DamReply reply = FinalizeAndGetReply();
            // A progress reply leaves the request going.
            if (reply != null && reply.IsExecutionComplete)
            {
                IsCompleted = true;
            }
            return reply;
        }

        internal void Kill()
        {
            if (!IsCompleted)
            {
                CustomizedKill();
                IsCompleted = true;
            }
        }

        /// <summary>
        /// AllReplyReceived when every bus access of the request is over (answered, or out of
        /// retries); AwaitingReply otherwise.
        /// </summary>
        protected DamRequestStatus GetRequestStatus()
        {
            foreach (FieldBusAccess access in _listOfFieldBusAccesses)
            {
                if (!access.Status.IsReceivingProcessEnded())
                {
                    return DamRequestStatus.AwaitingReply;
                }
            }
            return DamRequestStatus.AllReplyReceived;
        }
        #endregion

        #region Specializations
        protected abstract void CustomizedStartProcessing();

        protected abstract DamReply FinalizeAndGetReply();

        /// <summary>
        /// Stops what the request started; nothing by default.
        /// </summary>
        protected virtual void CustomizedKill()
        {
        }
        #endregion
    }
}
