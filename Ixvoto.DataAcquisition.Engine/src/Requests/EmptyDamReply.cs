namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The reply of a request whose work is all done by the request itself.
    /// </summary>
    public class EmptyDamReply : DamReply
    {
        public EmptyDamReply(NetworkInterface parentNetworkInterface)
            : base(parentNetworkInterface)
        {
        }

        public override void Apply()
        {
        }
    }
}
