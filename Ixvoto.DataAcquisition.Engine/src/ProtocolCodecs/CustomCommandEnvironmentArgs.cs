using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// A class composed of the minimal set of arguments
    /// to be passed to calls from <see cref="CustomCommandCodec"/>
    /// objects to <see cref="CustomPatternBrick"/> objects in order 
    /// to process the command data bytes. 
    /// </summary>
    public class CustomCommandEnvironmentArgs
    {
        /// <summary>
        /// IsWriteCommand is fixed here; Data is not set and stays null until assigned.
        /// </summary>
        public CustomCommandEnvironmentArgs(NetworkCoordinates netCoords, bool isWrite)
        {
            NetworkCoordinates = netCoords;
            IsWriteCommand = isWrite;
        }
        /// <summary>
        /// Network coordinates used as source for addresses.
        /// </summary>
        public NetworkCoordinates NetworkCoordinates { get; set; }

        /// <summary>
        /// True if the command is meant to write a value, false for a read.
        /// </summary>
        public bool IsWriteCommand { get; private set; }

        /// <summary>
        /// the data to be written (if IsWriteCommand is true).
        /// </summary>
        public byte[] Data { get; set; }
    }
}
