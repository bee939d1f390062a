using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Drivers;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// A planner that runs one acquisition loop: it queues acquisition, integrity and key discovery
    /// requests, then replies with the loop count and duration once everything finishes and any
    /// driver delay has passed.
    /// </summary>
    public class AutoAcquisitionPlannerRequest : PlannerRequest
    {
        TimeTicks _timeRequestWasCreated;   // Exact moment when this iRequest was created (Local current timestamp)
        uint _lastLoopTime;                 // Time passed for the last loop.
        uint _loopCounter;                  // Counter incremented for each call of this PlannerRequest.
        int _driverDefinedDelay;
        TimeOut _delayExpiredTimeOutInstance;

        public AutoAcquisitionPlannerRequest(NetworkInterface parentNetworkInterface,
            uint loopCounter, uint lastLoopTime)
            : this(parentNetworkInterface, loopCounter, lastLoopTime, 0)
        {
        }

        public AutoAcquisitionPlannerRequest(NetworkInterface parentNetworkInterface, uint loopCounter,
            uint lastLoopTime, int deadTime)
            : base(parentNetworkInterface)
        {
            _timeRequestWasCreated = TimeTicks.Now;
            _loopCounter = loopCounter;
            _lastLoopTime = lastLoopTime;
            this._driverDefinedDelay = deadTime;
        }

        internal uint LastLoopTime
        {
            get { return _lastLoopTime; }
        }

        internal uint LoopCounter
        {
            get { return _loopCounter; }
        }

        // Method called when all previously planned request are completed
        protected override DamReply FinalizeAndGetReply()
        {
            if (!ArePlannedRequestsCompleted())
            {
                return null;
            }

            // The driver delay only starts once the planned requests are done. The first call
            // after that arms the timer and returns null, so at least one more call is needed.
            if (_delayExpiredTimeOutInstance == null && _driverDefinedDelay > 0)
            {
                _delayExpiredTimeOutInstance = new TimeOut((uint)_driverDefinedDelay);
                _delayExpiredTimeOutInstance.Start();
                return null;
            }

            if (_delayExpiredTimeOutInstance != null &&
                !_delayExpiredTimeOutInstance.IsElapsed())
            {
                return null;
            }

            return new AutoAcquisitionPlannerReply(ParentNetworkInterface, _loopCounter,
                GetNetworkLoopDuration(TimeTicks.Now));
        }

        // Method called to generate some re all included in this planner
        // but not finished.
        protected override List<DamRequest> GeneratePlannedRequests()
        {
            NetworkInterface parentNetworkInterface = ParentNetworkInterface;
            DeviceCollection registeredDevices = parentNetworkInterface.RegisteredDevices;
            DeviceList enabledDevicesCopy = registeredDevices.GetEnabledDevicesCopy();
            List<DamRequest> listOfPlannedRequests =
                new List<DamRequest>();

            foreach (Device currentDevice in enabledDevicesCopy)
            {
                ValueFlags currentCapability = currentDevice.State;
                // A device can carry both flags and then gets both an acquisition request and an
                // integrity request in the same loop.
                if ((currentCapability & ValueFlags.Secondary) ==
                    ValueFlags.Secondary)
                {
                    listOfPlannedRequests.Add(currentDevice.CreateAcquisitionRequest());
                }

                if ((currentCapability & ValueFlags.Primary) ==
                    ValueFlags.Primary)
                {
                    VerifyIntegrityRequest currentVerifyIntegrityReq =
                        new VerifyIntegrityRequest(ParentNetworkInterface, currentDevice);
                    listOfPlannedRequests.Add(currentVerifyIntegrityReq);
                }
            }

            // Verifying the integrity of a device or more can be long.
            // The device verified is changing at each Planner iteration.
            int activeDevicesCount = enabledDevicesCopy.Count;
            if (activeDevicesCount != 0)
            {
                // Round robin over the enabled devices: with 3 devices, loop 7 picks index 7 % 3 =
                // 1. Only one device that has a mismatch error gets re-verified per loop.
                int deviceRoundRobinIndex = (int)(_loopCounter % (uint)activeDevicesCount);
                Device verifiedDevice = enabledDevicesCopy[deviceRoundRobinIndex];

                if (verifiedDevice.IsEnabled  &&
                    verifiedDevice.InstrumentMismatchError != null)
                {
                    NetworkInterface myNetworkInterface = ParentNetworkInterface;
                    VerifyIntegrityRequest currentVerifyIntegrityReq =
                        new VerifyIntegrityRequest(myNetworkInterface, verifiedDevice);
                    listOfPlannedRequests.Add(currentVerifyIntegrityReq);
                }
            }

            // Check if KeyDiscovery needs to be started (if an interface key is defined).
            NetworkInterface networkInterface = ParentNetworkInterface;
            InterfaceKey networkKey = networkInterface.GetInterfaceKey();
            if (networkKey != null)
            {
                NetworkInterface networkInterface2 = ParentNetworkInterface;
                KeyDiscoveryRequest currentKeyDiscovery =
                    new KeyDiscoveryRequest(networkInterface2);
                listOfPlannedRequests.Add(currentKeyDiscovery);
            }
           
            return listOfPlannedRequests;
        }

        /// <summary>
        /// Calculate the time elapsed since the iRequest was executed (current time substracted
        /// by the time when the iRequest was created).
        /// </summary>
        /// <param name="currentTime">Current timestamp.</param>
        /// <returns>Time elapsed since the AutoDetectionPlanner iRequest was executed.</returns>
        uint GetNetworkLoopDuration(TimeTicks currentTime)
        {
            // The subtraction is done by the TimeTicks operator; the result is in the unit that
            // operator returns.
            return currentTime - _timeRequestWasCreated;
        }
    }
}
