/*
 * RPN operator that yields the device model number of the workspace as a nullable unsigned value,
 * read through workspace.Device.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(15207u)]
    public class RpnOperatorModel : RpnOperatorDeviceWorkspaceImage
    {
        public RpnOperatorModel()
        {
        }

        protected override uint? GetUInt32Value(EWorkspace workspace)
        {
            return workspace.Device.ModelNumber;
        }
    }
}
