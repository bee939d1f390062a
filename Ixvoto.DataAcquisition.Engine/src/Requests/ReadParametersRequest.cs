using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// The Parameter Read top class will ensure that the list of address collections has been made available by the
    /// Driver, since it is the driver programmer that actually knows what memory address each protocol expects to be
    /// accessed by data requests.
    /// 
    /// This Request is designed to take a populated DataModel and translate that 
    /// table's member parameters into their proper place on the driver's Memory Map.  There
    /// may be required modifications to the DataModel, since another Request might have different restrictions
    /// on the memory blocks and addresses used.
    /// 
    /// The main use of Parameter Read Requests is to read from devices and then report the results back to the Control Module
    /// so that it may service the request they usually constitute.
    /// </summary>
    public abstract class ReadParametersRequest : MultiAddressRequest
    {
        /// <summary>
        /// Accepts the Device that this Request will deal with.
        /// </summary>
        /// <param name="device">Device object instance that this Request will communicatie over.</param>
        /// <param name="priorityLevel">Affix the Priority Queue Level to this Request that is not modifiable.</param>
        public ReadParametersRequest(Device device, PriorityQueueLevel priorityLevel) : base(device,priorityLevel) { }

        #region Protected Members

        /// <summary>
        /// Parameters handed to the driver's MapParameterAddresses when ProvideAddresses runs, so
        /// the driver, not this Request, decides which memory addresses the read covers. This class
        /// never assigns the field, so a derived Request must fill it before ProvideAddresses is
        /// called. Changing it after that point leaves the mapped addresses out of step with the
        /// parameters whose results are reported back.
        /// </summary>
        protected DataModelCollection _parameters;

        /// <summary>
        /// This is called immediately after the MemoryMap has been initialized in the Connected virtual method.  The
        /// MemoryMap may be manipulated in this method to ensure that addressing is correct for this Request and
        /// the raw memory read operation.
        /// </summary>
        /// <param name="driver">The ReadParametersRequest object must be able to reference the Driver Object that it will be operating with.</param>
        protected override MemoryAddressCollection ProvideAddresses(Driver driver) { return Driver.MapParameterAddresses(_parameters); }
        #endregion
    }
}
