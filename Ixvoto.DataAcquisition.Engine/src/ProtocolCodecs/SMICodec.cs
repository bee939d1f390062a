/*
 * Builds SmartModuleTransferCommand codecs for a module interface. Create turns serial port
 * settings and a network protocol into the module's transfer arguments. CodeTimeoutValue squeezes
 * a millisecond timeout into one byte in steps of 50 ms.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public class SMICodec : SmartModuleTransferCommand
    {
        /// <summary>
        /// Targets network coordinates made from 0xEE and the interface address. It also adds a
        /// cascaded padder/unpadder built with 0x82 around this command.
        /// </summary>
        public SMICodec(byte interfaceAddress, 
                MicronetTransferCommandArgsExtended commandArgsExtended)
            : base(new MicronetNetworkCoordinates((byte)0xEE, interfaceAddress), 
                    commandArgsExtended)
        {
            AddCascadedCodec(new MicronetXXPadderUnpadder((byte)0x82));//Escape!
        }

        /// <summary>
        /// Overridden to do nothing.
        /// </summary>
        protected override void ByPassTargetAddress()
        {
        }

        /// <summary>
        /// Micronet parity, Micronet protocol and one stop bit are the defaults. The port's parity
        /// and stop bits are read only for ModBus, while the baud rate is always taken from the
        /// port. The module interface CRC check is always enabled, and the timeout is passed
        /// through unchanged.
        /// </summary>
        public static SMICodec Create(
            SMInterface smi,
            FullSerialPortSettings fsps,
            NetworkProtocol networkProtocol,
            uint timeout) 
        {
            MicronetTransferCommandParity mtcp = MicronetTransferCommandParity.Micronet; //Default for Micronet and MiniNet
            MicronetTransferCommandProtocol mtcr = MicronetTransferCommandProtocol.Micronet;
            MicronetTransferCommandStopBits mtcs = MicronetTransferCommandStopBits.OneStopBit;

            if (networkProtocol == NetworkProtocol.ModBus)
            {
                mtcr = MicronetTransferCommandProtocol.Modbus;
                switch (fsps.Parity)
                {
                    case System.IO.Ports.Parity.None:
                        mtcp = MicronetTransferCommandParity.None;
                        break;
                    case System.IO.Ports.Parity.Even:
                        mtcp = MicronetTransferCommandParity.Even;
                        break;
                    case System.IO.Ports.Parity.Odd:
                        mtcp = MicronetTransferCommandParity.Odd;
                        break;
                    // Mark and Space parity are logged and keep the Micronet parity default.
                    default:
                        EngineLog.AddMessage(EngineLogClass.Warning, EngineLogStrings.MissingTypeHandling(fsps.GetType(), typeof(SMICodec).ToString()));
                        break;
                }

                // Any stop-bit setting other than Two keeps one stop bit.
                if (fsps.StopBits == System.IO.Ports.StopBits.Two)
                    mtcs = MicronetTransferCommandStopBits.TwoStopBits;
            }

            return new SMICodec(
                    smi.InterfaceAddress,
                    new MicronetTransferCommandArgsExtended(fsps.BaudRate,
                                                             mtcp,
                                                             mtcr,
                                                             mtcs,
                                                             MicronetTransferCommandCrcCheck.EnableModuleInterfaceCrcCheck,
                                                             timeout));
        }

        /// <summary>
        /// Maps milliseconds to units of 50 ms above a 50 ms base and clamps the result to 0 to
        /// 255.
        /// </summary>
        public static uint CodeTimeoutValue(int timeoutValueInMilliseconds)
        {
            //The time we pass to the SMI XX inside the data serves only to know the maximum time we will wait for the response.
            //The actual communication to the target is a 'shadow' communication, i.e. no ACK from the target is expected at all.
            try
            {
                // Used only as a range test; a negative input overflows and takes the catch
                // branch.
                var throwAwayUintInt = System.Convert.ToUInt32(timeoutValueInMilliseconds);
            }
            catch (System.OverflowException)
            {
                EngineLog.AddMessage(EngineLogClass.Warning, EngineLogStrings.ItemOfTheWrongType(typeof(UInt32), typeof(System.Int32), typeof(SMICodec).ToString()));
                return (UInt32)5;//5 = 5x50mss = .25seconds.
            }
            // Values at or below 50 ms, including zero, map to 0.
            if (timeoutValueInMilliseconds <= (50))
                return (UInt32)0; //0 = 0x50mss = 50mss. ->Default.
            if (timeoutValueInMilliseconds >= (12800)) //12800mss = 255mss -> 0xFF 255mss.
                return (UInt32)255;

            // The division is integer division, so 1000 ms gives 950 / 50 = 19, and 175 ms gives
            // 125 / 50 = 2 before Math.Round is applied.
            UInt32 retVal = (UInt32)Math.Round((decimal)((timeoutValueInMilliseconds - 50) / 50));
            return retVal;
        }
    }
}
