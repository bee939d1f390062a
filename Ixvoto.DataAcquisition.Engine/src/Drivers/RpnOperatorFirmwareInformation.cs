/*
 * Two workspace-image operators that each report one number of the workspace's device through
 * GetUInt32Value. The first returns MaskNumber and the second PolycarbonateNumber, both as
 * nullable uint.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
      [Serializable]
      [ArchiveType(15223)]
      public class RpnOperatorFirmwareVersion : RpnOperatorDeviceWorkspaceImage
      {
            public RpnOperatorFirmwareVersion()
            {
            }


            protected override uint? GetUInt32Value(EWorkspace workspace)
            {
                  // The value is read each time the operator runs, so it reflects the device's
                  // current number.
                  return workspace.Device.MaskNumber;
            }
      }


      [Serializable]
      [ArchiveType(15224)]
      public class RpnOperatorFirmwarePolicarbonate : RpnOperatorDeviceWorkspaceImage
      {
            public RpnOperatorFirmwarePolicarbonate()
            {
            }

            protected override uint? GetUInt32Value(EWorkspace workspace)
            {
                  return workspace.Device.PolycarbonateNumber;
            }
      }
}
