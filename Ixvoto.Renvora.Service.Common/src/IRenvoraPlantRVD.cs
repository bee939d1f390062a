/*
 * Drives RVD mode on one target, identified in every call by a network handle and address pair.
 */
namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantRVD
    {
        /// <summary>
        /// Takes a mask folder and file name to start the mode, while stopping needs only the
        /// handle and address.
        /// </summary>
        void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName);
        void StopRVDMode(int networkHandle, int address);

        DisplayRVD4Service GetDisplayRVD4Service(int networkHandle, int address);
        MaskStatusRVD4Service GetMaskStatusRVD4Service(int networkHandle, int address, string factoryCode);

        /// <summary>
        /// The timestamp is passed as a string, not a DateTime.
        /// </summary>
        void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp);
        void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp);
    }
}
