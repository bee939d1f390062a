using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// The virtual resource that tells whether the device stopped answering: true after more
    /// consecutive failed reads than the no-link limit.
    /// </summary>
    public class NoLinkErrorDataModel : ResourceDataModel
    {
        public NoLinkErrorDataModel(Device parentDevice)
            : base(parentDevice, null)
        {
            Id = VirtualResourceCodes.NO_LINK_ID;
            Label = VirtualResourceCodes.NO_LINK_LABEL;
            ResourceId = new BusinessObjects.ResourceId(VirtualResourceCodes.NO_LINK_TYPE_CODE, null);
            UserVisibility = UserVisibility.Visible;
        }

        internal override DataValue CreateEmptyDataValue()
        {
            return new BooleanDataValue();
        }
    }
}
