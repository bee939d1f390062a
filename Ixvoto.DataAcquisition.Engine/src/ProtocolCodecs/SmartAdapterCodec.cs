using System;
using System.IO.Ports;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Wraps a command for a smart adapter in front of the devices: a transfer command telling
    /// the adapter the serial settings to use towards them.
    /// </summary>
    public class SmartAdapterCodec : MicronetTransferCommand
    {
        private SmartAdapterCodec(MicronetTransferCommandArgs commandArgs)
            : base(new MicronetNetworkCoordinates(NetworkCoordinates.SUPERVISOR_ADDRESS, NetworkCoordinates.KEY_ADDRESS), commandArgs, null)
        {
        }

        protected override void ByPassTargetAddress()
        {
        }

        public static SmartAdapterCodec Create(FullSerialPortSettings settings)
        {
            MicronetTransferCommandParity parity = MicronetTransferCommandParity.Micronet;
            if (settings != null)
            {
                switch (settings.Parity)
                {
                    case Parity.None: parity = MicronetTransferCommandParity.None; break;
                    case Parity.Even: parity = MicronetTransferCommandParity.Even; break;
                    case Parity.Odd: parity = MicronetTransferCommandParity.Odd; break;
                }
            }
            return new SmartAdapterCodec(new MicronetTransferCommandArgs(settings == null ? 9600 : settings.BaudRate, parity));
        }
    }
}
