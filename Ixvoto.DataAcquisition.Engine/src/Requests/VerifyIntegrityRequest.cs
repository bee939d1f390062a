using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// This request can be used to assert balance between drivers and instrument.
    /// </summary>
    public class VerifyIntegrityRequest : PlannerRequest
    {
        /// <summary>
        /// The device whose integrity is being verified
        /// </summary>
        Device _device;

        /// <summary>
        /// Gets or sets the result of the <see cref="T:ResourceVerificationRequest"/>.
        /// </summary>
        /// <value>The result of the OperationVerification.</value>
        InstrumentMismatchResult _resourceVerificationFailed;

        /// <summary>
        /// Gets or sets the result of the <see cref="T:UdpVerificationRequest"/>.
        /// </summary>
        /// <value>The result of the OperationVerification.</value>
        InstrumentMismatchResult _scanVerificationFailed;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:VerifyIntegrityRequest"/> class.
        /// </summary>
        /// <param name="parentNetworkInterface">The parent network interface.</param>
        /// <param name="device">The device whose integrity is being verified.</param>
        public VerifyIntegrityRequest(NetworkInterface parentNetworkInterface, Device device)
            : base(parentNetworkInterface)
        {
            // Both results start as NotComputed so that a planned request that never reports
            // leaves neither a failure nor a lost link behind.
            this._device = device;
            this.ResourceVerificationFailed = InstrumentMismatchResult.NotComputed;
            this.ScanVerificationFailed = InstrumentMismatchResult.NotComputed;
        }

        /// <summary>
        /// Gets or sets the result of the <see cref="T:ResourceVerificationRequest"/>.
        /// </summary>
        /// <value>The result of the OperationVerification.</value>
        internal InstrumentMismatchResult ResourceVerificationFailed
        {
            // The getter is private, so child requests can only write their result and only this
            // request reads them back.
            private get { return this._resourceVerificationFailed; }
            set { this._resourceVerificationFailed = value; }
        }

        /// <summary>
        /// Gets or sets the result of the <see cref="T:UdpVerificationRequest"/>.
        /// </summary>
        /// <value>The result of the OperationVerification.</value>
        internal InstrumentMismatchResult ScanVerificationFailed
        {
            private get { return this._scanVerificationFailed; }
            set { this._scanVerificationFailed = value; }
        }

        /// <summary>
        /// Generates the planned requests.
        /// </summary>
        /// <returns></returns>
        protected override List<DamRequest> GeneratePlannedRequests()
        {
            List<DamRequest> plan = new List<DamRequest>();
            List<Ixvoto.DataAcquisition.Engine.Drivers.Driver> driversToCheck = new List<Ixvoto.DataAcquisition.Engine.Drivers.Driver>();
            // Only the device's own driver is checked, so the detection step confirms the device
            // still matches that driver and no other.
            driversToCheck.Add(this._device.DriverDefinition);

            // The detection step is planned ahead of the client verification, and each receives
            // this request so it can write its result back here.
            DeviceDetectionRequest deviceDetectionRequest = new DeviceVerificationRequest(this.ParentNetworkInterface, driversToCheck, this._device, this);
            plan.Add(deviceDetectionRequest);

            // This step stores its outcome in ResourceVerificationFailed through the owner
            // reference given here.
            ClientVerificationRequest clientVerificationRequest = new ClientVerificationRequest(this._device, this);
            plan.Add(clientVerificationRequest);

            return plan;
        }

        /// <summary>
        /// Gets the reply from inside a concrete request that takes into account the planned requests.
        /// </summary>
        /// <returns></returns>
        /// <remarks>This method is invoked only when all planned requests have finished.</remarks>
        protected override DamReply FinalizeAndGetReply()
        {
            // Check preconditions
            if (!this.ArePlannedRequestsCompleted()) return null;

            // Exactly one flag is written to the blackboard per verification, either the mismatch
            // error or the no-link error.
            ResourceDataValueList bbChanges = new ResourceDataValueList();
            InstrumentMismatchResult[] results = { this.ResourceVerificationFailed, this.ScanVerificationFailed };

            bool problemsFound = false;
            bool remainingResultsAreFailed = false;

            foreach (InstrumentMismatchResult result in results)
            {
                // Any Failed result outranks a NoLink result, so a real mismatch is always
                // reported even when the other check lost its link.
                if (result == InstrumentMismatchResult.Failed)
                {
                    problemsFound = true;
                }
                // Despite its name, this flag only records that at least one check reported
                // NoLink.
                if (result == InstrumentMismatchResult.NoLink)
                {
                    remainingResultsAreFailed = true;
                }
            }

            bool mismatchResult;
            ResourceDataModel resource;
            // With no Failed and no NoLink, the mismatch flag is written as false and the device's
            // mismatch state is cleared.
            if (problemsFound || !remainingResultsAreFailed)
            {
                mismatchResult = problemsFound;
                resource = this._device.InstrumentMismatchError;
                // The device's mismatch state changes only on this branch, so a lost link leaves
                // the last known value in place.
                this._device.IsMismatched = problemsFound;
            }
            else
            {
                // Example: NotComputed plus NoLink sets the no-link error to true and leaves the
                // mismatch error as it was.
                mismatchResult = true;
                resource = this._device.NoLinkError;
            }
            DataValue dataValue = resource.CreateDataValue();
            dataValue.SetValue<bool>(mismatchResult);

            ResourceDataValue resourceDataValue = new ResourceDataValue(resource);
            resourceDataValue.DataValue = dataValue;
            bbChanges.Add(resourceDataValue);

            UpdateBlackboardReply updateBlackboard = new UpdateBlackboardReply(this.ParentNetworkInterface, this._device, bbChanges);

            return updateBlackboard;
        }
    }
}
