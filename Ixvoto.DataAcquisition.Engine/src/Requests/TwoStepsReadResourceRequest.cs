using Ixvoto.DataAcquisition.Common;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Requests.Replies;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
	/// <summary>
	/// This class encapsulates the #EProgram won't use it.
	/// The run of the #EProgram, returns a boolean value, that, actived by a switch
	/// causes the device to launch a request for resources (mostly digital values).
	/// 
	/// This is usefull for CT6G2200, because the measure of differential pressure,
	/// should be read only if a bit in the device register is set to positive values. 
	/// </summary>
	public class TwoStepsReadResourceRequest : EProgramRequestCore
	{
        #region FIELDS

	    private ReadResourcesRequest _followingRequest;

        #endregion
        #region CONSTRUCTORS
        /// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="parentDevice">the Device this request is bound to</param>
		/// <param name="preProgram">the program run before the resources are read</param>
		public TwoStepsReadResourceRequest(Device parentDevice, EProgram preProgram)
            : base(parentDevice, preProgram)
        {
            // Built at construction so the reply can hand over the same read request after the
            // program ends.
            _followingRequest = new ReadResourcesRequest(parentDevice);
        }

		#endregion

        protected override DamReply SpecializedFinalize()
        {
            // The reply triggers the read whatever the program returned; IsSuccessful is not
            // checked here.
            return new TriggerAnotherRequestReply<ReadResourcesRequest>(_followingRequest);
        }
    }
}
