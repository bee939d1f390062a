/*
 * Holds the display data of one computer communication interface: an id fixed by the constructor
 * and settable type, state, texts and image paths. It does no work of its own, so whatever fills
 * it sets every value.
 */
namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// One row of the communication page: a network adapter, modem or printer of the computer,
    /// with what is connected to it and its state.
    /// </summary>
    public class ComputerInterface
    {
        #region Private Fields
        private readonly string _id;
        /// <summary>
        /// Until it is set, this is LAN, the zero member of the enum.
        /// </summary>
        private ComputerInterfaceType _type;
        /// <summary>
        /// Until it is set, this is OK, the zero member of the enum, so an interface that is never
        /// given a state reads as OK.
        /// </summary>
        private ComputerInterfaceStatus _status;
        /// <summary>
        /// All the string fields start empty, so unset values read as empty rather than null,
        /// though a setter can still store null.
        /// </summary>
        private string _statusDescription = string.Empty;
        private string _statusWebImagePath = string.Empty;
        private string _address = string.Empty;
        private string _connectedDevice = string.Empty;
        private string _licenseNumber = string.Empty;
        private string _networkPortTypeImagePath = string.Empty;
        private string _port = string.Empty;
        #endregion

        /// <summary>
        /// The id is stored as given, with no check, and cannot change afterwards.
        /// </summary>
        public ComputerInterface(string id)
        {
            _id = id;
        }

        #region Public Properties

        public string ID
        {
            get { return _id; }
        }

        public ComputerInterfaceType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public ComputerInterfaceStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string StatusDescription
        {
            get { return _statusDescription; }
            set { _statusDescription = value; }
        }

        public string StatusWebImagePath
        {
            get { return _statusWebImagePath; }
            set { _statusWebImagePath = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string ConnectedDevice
        {
            get { return _connectedDevice; }
            set { _connectedDevice = value; }
        }

        public string LicenseNumber
        {
            get { return _licenseNumber; }
            set { _licenseNumber = value; }
        }

        public string NetworkPortTypeImagePath
        {
            get { return _networkPortTypeImagePath; }
            set { _networkPortTypeImagePath = value; }
        }

        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }

        #endregion
    }
}
