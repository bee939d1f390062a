using System;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// What a finished request leaves for its network interface to do; the interface applies it
    /// on its own thread.
    /// </summary>
    public abstract class DamReply : ICompletable
    {
        private readonly NetworkInterface _parentNetworkInterface;

        protected DamReply(NetworkInterface parentNetworkInterface)
        {
            _parentNetworkInterface = parentNetworkInterface;
            IsExecutionComplete = true;
        }

        public NetworkInterface ParentNetworkInterface
        {
            get { return _parentNetworkInterface; }
        }

        /// <summary>
        /// False for a reply that only reports progress of a work still going on.
        /// </summary>
        public bool IsExecutionComplete { get; protected set; }

        public abstract void Apply();
    }
}
