using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace BinaryConversion
{
    /// <summary>
    /// Reply that notifies the network interface that a planned scan has completed.
    /// </summary>
    internal class ScanCompletedReply : DamReply
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ScanCompletedReply"/> class.
        /// </summary>
        /// <param name="parentNetworkInterface">The parent network interface.</param>
        public ScanCompletedReply(NetworkInterface parentNetworkInterface)
            : base(parentNetworkInterface)
        {
        }

        /// <summary>
        /// Notifies the network interface that the scan is over.
        /// </summary>
        public override void Apply()
        {
            // This reply is only built after every planned discovery request has completed, so
            // this marks the end of the whole scan.
            this.ParentNetworkInterface.OnScanCompleted();
        }
    }
}
