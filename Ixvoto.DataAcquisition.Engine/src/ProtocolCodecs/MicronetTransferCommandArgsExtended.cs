
/*
 * Adds four settings to the base transfer arguments, which take baud rate and parity. Protocol,
 * stop bits and CRC check are set only in the constructor and exposed read-only. The timeout also
 * has a setter. All four fields are protected, so derived types can still change any of them
 * directly.
 */
namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Transfer arguments adding protocol, stop bits, CRC check and timeout to baud rate and
    /// parity.
    /// </summary>
    public class MicronetTransferCommandArgsExtended : MicronetTransferCommandArgs
    {
        #region Data Members

        protected MicronetTransferCommandProtocol _protocol;
        protected MicronetTransferCommandStopBits _stopBits;
        protected MicronetTransferCommandCrcCheck _crcCheck;
        /// <summary>
        /// Unsigned timeout with no unit or range check here; zero is stored as given.
        /// </summary>
        protected uint _timeout;

        #endregion //end of data members

        #region Ctor
        /// <summary>
        /// Baud rate and parity go to the base constructor first, then the four extra settings are
        /// copied in without validation.
        /// </summary>
        public MicronetTransferCommandArgsExtended(
             int baudRate, MicronetTransferCommandParity parity,
             MicronetTransferCommandProtocol protocol,
             MicronetTransferCommandStopBits stopBits,
             MicronetTransferCommandCrcCheck crcCheck, uint timeout):base(baudRate, parity)
        {
            _protocol = protocol;
            _stopBits = stopBits;
            _crcCheck = crcCheck;
            _timeout = timeout;
        }
        #endregion //end of ctors

        #region Properties
        public MicronetTransferCommandProtocol Protocol
        {
            get
            {
                return _protocol;
            }
        }

        public MicronetTransferCommandStopBits NumberOfStopBits
        {
            get
            {
                return _stopBits;
            }
        }

        /// <summary>
        /// Returns the CRC check enum value, not a bool.
        /// </summary>
        public MicronetTransferCommandCrcCheck EnableCrcCheck
        {
            get
            {
                return _crcCheck;
            }
        }

        /// <summary>
        /// Timeout is the only setting that can change after construction.
        /// </summary>
        public uint ModuleTimeoutToBus
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }
        #endregion // end of properties
    }
}
