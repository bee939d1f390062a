using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// The virtual resource that tells whether the device answering is no longer the instrument
    /// detected there.
    /// </summary>
    public class InstrumentMismatchErrorDataModel : ResourceDataModel
    {
        public InstrumentMismatchErrorDataModel(Device parentDevice)
            : base(parentDevice, null)
        {
            Id = VirtualResourceCodes.INSTRUMENT_MISMATCH_ID;
            Label = VirtualResourceCodes.INSTRUMENT_MISMATCH_LABEL;
            ResourceId = new BusinessObjects.ResourceId(VirtualResourceCodes.INSTRUMENT_MISMATCH_TYPE_CODE, null);
            UserVisibility = UserVisibility.Visible;
        }

        internal override DataValue CreateEmptyDataValue()
        {
            return new BooleanDataValue();
        }
    }
}
