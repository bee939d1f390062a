using System.Text;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// This AtomicRequest performs the client detection to assert client balance at startup and device power-up 
    /// or communication recovery
    /// </summary>
    public class ClientVerificationRequest : ClientDetectionRequest
  {
        ///<summary>
        ///  <see cref="P:ClientVerificationRequest.OperationDescription"/>
        ///  </summary>
        protected override string OperationDescription
        {
            get { return T.Engine.GetString(SRK.ClientVerification); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ClientDetectionRequest"/> class.
        /// </summary>
        /// <param name="device">The device whose client is being detected</param>
        /// <param name="ownerRequest">The owner request</param>
        public ClientVerificationRequest(Device device, VerifyIntegrityRequest ownerRequest)
            : base(device)
        {
            this._ownerRequest = ownerRequest;
        }
        private VerifyIntegrityRequest _ownerRequest;

        /// <summary>
        /// Performs the specialized actions deriving from the memory map acquired during the performing of 
        /// the operation
        /// </summary>
        /// <param name="memoryMap">The memory map acquired from the device</param>
        /// <returns>The request reply</returns>
        protected override DamReply ManageMemoryMap(MemoryMap memoryMap)
        {
            // The result goes back to the owning integrity request and is combined there with the
            // other check, so this request sends no reply of its own.
            this._ownerRequest.ResourceVerificationFailed = this.ParentDevice.CheckInstrumentMismatch(memoryMap);

            // An empty reply is returned because the blackboard update belongs to the owner's
            // finalizing step.
            DamReply reply = new EmptyDamReply(this.ParentNetworkInterface);
            return reply;
        }
  }
}
