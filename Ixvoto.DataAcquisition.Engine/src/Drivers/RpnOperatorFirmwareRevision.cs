using System;
using System.Runtime.CompilerServices;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>Represents the RPN operator FirmwareRevision.</summary>
    [Serializable]
    [ArchiveType(15222U)]
    public class RpnOperatorFirmwareRevision : RpnOperatorDeviceWorkspaceImage
    {
        /// <summary>Instantiates a new instance of the RpnOperatorFirmwareRevision class.</summary>
        public RpnOperatorFirmwareRevision()
        {
        }

        /// <summary>
        /// Retrieve the specific device field asked for by the operator implementation.
        /// </summary>
        /// <param name="workspace">The device workspace.</param>
        /// <returns>A NULLABLE uint32</returns>
        protected override uint? GetUInt32Value(EWorkspace workspace)
        {
            // A null revision makes Solve fail without pushing anything onto the stack.
            return workspace.Device.RevisionNumber;
        }
    }
}
