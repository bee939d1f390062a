/*
 * Builds a transfer command with fixed coordinates, mode arguments and no protocol. It therefore
 * sends request code 85 with 0x10 set in its mode byte, chains a padder codec after itself, and
 * leaves ByPassTargetAddress empty.
 */
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public class PCICodec : MicronetTransferCommand
    {
        public PCICodec()
            : base(
                new MicronetNetworkCoordinates(
                    238, 16),
                new MicronetTransferCommandArgs(
                    9600,
                    MicronetTransferCommandParity.Micronet)
                , null)
        {
            EngineLog.AddMessage4Analysis(EngineLogClass.BinarizationStep,
                string.Format("PCICodec created: {0}", this));
            AddCascadedCodec(new MicronetXXPadderUnpadder(130));
    }

        protected override void ByPassTargetAddress()
        {
            //nothing to do
        }
    }
}
