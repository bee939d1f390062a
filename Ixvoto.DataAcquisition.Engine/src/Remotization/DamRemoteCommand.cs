/*
 * Abstract base for commands run through the remote API: subclasses supply StartExecute,
 * WaitCondition and EndExecute, and ToServicePacket turns a command into bytes for the network.
 * The command is binary-serialized and then passed through DamRemoteHelpers.Encoder; with no
 * encoder set, the packet is null. Timeout is archived, while Dam has no archive property and is
 * excluded from XML serialization.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
    /// <summary>
    /// This class represents a command to be run from the remote API
    /// </summary>
    [Serializable]
    [ArchiveType(50000u)]
    public abstract class DamRemoteCommand
    {
        private const uint TIMEOUT_PID = 1;

        #region Private member
        private uint _timeout;
        private DataAcquisitionModule _dam;
        #endregion

        #region Constructors

        protected DamRemoteCommand()
        {

        }

        #endregion

        #region Abstract methods

        public abstract void StartExecute();

        public abstract bool WaitCondition();

        public abstract Object EndExecute();
        #endregion

        #region Public property

        public byte[] ToServicePacket()
        {
            // to be sent through network
            // 1 - Serialize the object
            // 2 - Compression through the template with the given data layout

            byte[] serializedCommand = BinarizationHelpers.BinarySerialize(this);

            // Without an encoder the serialized bytes are discarded and null is returned.
            if (DamRemoteHelpers.Encoder != null)
            {
                byte[] result = DamRemoteHelpers.Encoder(serializedCommand);
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 1
        /// </summary>
        [ArchiveProperty(TIMEOUT_PID)]
        public uint Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public DataAcquisitionModule Dam
        {
            get { return _dam; }
            set { _dam = value; }
        }
        #endregion
    }
}
