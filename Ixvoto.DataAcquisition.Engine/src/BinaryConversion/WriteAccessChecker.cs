/*
 * Tests whether a device accepts a write by sending a single parameter write through the operation
 * manager and blocking the calling thread until the completion event reports per-parameter
 * results. CanWrite builds a one-item request list and WriteVerify forwards it, then polls every
 * 100 ms. writeRequest_Done stores the result array and releases that poll loop.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Operations;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine;
using System.Threading;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Requests;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
    class WriteAccessChecker : OperationHandler
    {
        bool[] _writesSuccessful;
        bool _writeComplete = false;
        bool _firstCall = false;
        public WriteAccessChecker(int lngId, Device device)
            : base(lngId, device)
        {

        }

        public bool CanWrite(AccessCoordinates a, DataValue dv)
        {
            List<Pair<AccessCoordinates, DataValue>> parametersToWrite = new List<Pair<AccessCoordinates, DataValue>>();
            parametersToWrite.Add(new Pair<AccessCoordinates, DataValue>(a, dv));
            
            bool[] success = WriteVerify(parametersToWrite);
            if (success == null)
            {
                return false;
            }
            for (int i = 0; i < success.Length; ++i)
            {
                if (success[i])
                {
                    // True when any write succeeded, false only when none did.
                    return true;
                }
            }
            return false;

        }

        private bool[] WriteVerify(List<Pair<AccessCoordinates, DataValue>> parametersToWrite)
        {
            // While a verification is already in progress, a second caller gets an all-false array
            // of the same length instead of sending a request, so CanWrite answers false.
            if (_firstCall)
            {
                return new bool[parametersToWrite.Count];
            }

            _firstCall = true;
            WriteDataValuesRequest writeRequest =
                new WriteDataValuesRequest(OperationManager, parametersToWrite, PriorityQueueLevel.UserRequest);
            writeRequest.WriteComplete += new EventHandler<EventArgs<bool[]>>(writeRequest_Done);
            // The flag is raised before forwarding so that a completion that arrives at once is
            // not overwritten, which lets the wait loop below exit.
            _writeComplete = true;
            OperationManager.ForwardDamRequest(writeRequest);

            while (_writeComplete)
            {
                Thread.Sleep(100);
            }

            bool[] retVal = _writesSuccessful;
            _firstCall = false;
            return retVal;
        }
 
        void writeRequest_Done(object sender, EventArgs<bool[]> e)
        {
            _writesSuccessful = e.Value;
            _writeComplete = false;
        }

    }
}
