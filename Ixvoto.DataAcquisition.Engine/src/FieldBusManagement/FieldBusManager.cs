namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Engine;
    using RES = Ixvoto.DataAcquisition.Engine.Resources.CultureRelated;
    using System;
    using System.Collections.Generic;
    using BinaryConversion;

    /// <summary>
    /// This class contain the implementation of the engine-side fieldbus managers, per se it's not dependant from any protocol specific implementation.
    /// </summary>
    public class FieldBusManager
    {
        /// <summary>
        /// Floor for every send-loop wait, used both when the queue is empty and when the interface
        /// latency is lower.
        /// </summary>
        private const Int32 LOWER_LIMIT_MSEC = 10;

        private const Int32 FAST_NETWORK_OPERATION_SPEED_GUESS = 1;    //ms

        private const String SEND_THREAD_NAME = "Sending thread in Fieldbus manager";

        private const String RECEIVE_THREAD_NAME = "Receiving thread in Fieldbus manager";

        private WatchdoggedThread _sendThread;

        private WatchdoggedThread _recvThread;

        private PriorityQueue<FieldBusAccess> _queue;

        private List<FieldBusAccess> _pendingActions;

        private FieldBus _myInterface;

        private UInt32 _pollingTimeCap;

        public FieldBusManager()
        {
            _queue = new PriorityQueue<FieldBusAccess>();
            _pendingActions = new List<FieldBusAccess>();
            _sendThread = new WatchdoggedThread(new SingleThreadStepFunction(Send), RES.FIELDBUS_MANAGER_SND_THD_NAM);
            // The thread names come from culture resources, so the name constants above are not
            // what the threads use.
            _recvThread = new WatchdoggedThread(new SingleThreadStepFunction(Receive), RES.FIELDBUS_MANAGER_RCV_THD_NAM);
            //IMPORTANT: all threads are always background type
            _sendThread.SetIsBackground(true);
            // Background threads do not keep the process alive if Destroy is never called.
            _recvThread.SetIsBackground(true);
        }

        /// <summary>
        /// Turn off all the Fieldbus internal threads.
        /// </summary>
        public void Destroy()
        {
            _sendThread.Abort();
            _recvThread.Abort();
              // FieldBus must be set before Destroy, or this line throws.
              _myInterface.Destroy();
        }

        /// <summary>
        /// This function is used by external callers as the entry point of the FieldBus in order to initiate
        /// a communication operation.  It puts the operation in the send queue.  
        /// </summary>
        /// <param name="actionToBeEnqueued"> The operation to be performed.</param>
        /// <param name="level"> The priority level of the operation.  This establishes its position in the queue.</param>
        /// <returns>True</returns>
        public Boolean AddAction(FieldBusAccess actionToBeEnqueued, PriorityQueueLevel level)
        {
            lock (_queue)
            {
                _queue.Enqueue(actionToBeEnqueued, level);
            }
            // Always true; the caller cannot use the result to detect a failed enqueue.
            return true;
        }

        /// <summary>
        /// Start the sending and receiving threads.
        /// </summary>
        public void Start()
        {
            _sendThread.Start();       // Turn on the thread that sends data to the interface
            _recvThread.Start();       // Turn on the thread that polls for data from the interface
        }

        // This function is used each loop to send the highest priority command out over the fieldbus.  
        // This function will take the first available action that is in the correct state (status value).
        private UInt32 SubmitNextAction()
        {
            FieldBusAccess action = null;

            // Pause here until something is ready to be sent
            lock (_queue)
            {
                // Actions not in Idle are dequeued and dropped, and the loop tries the next one
                // until the queue is empty.
                while (action == null)
                {
                    action = _queue.Dequeue(); //Extract the most valuable action from the queue based on priority
                    if (action == null) // There were no actions in the queue
                    {
                        // Loop should not go faster than this to reduce the CPU load
                        return LOWER_LIMIT_MSEC;
                    }
                    if (action.Status.State != ValueStage.Idle)
                        action = null;
                }
            }

            //send the selected action
            lock (_myInterface)
            {
                // Locking the interface serializes Send against other users of the same FieldBus.
                _myInterface.Send(action);
            }

            lock (_pendingActions)
            {
                // The action is tracked only after sending, so the receive loop checks it for a
                // reply or timeout.
                _pendingActions.Add(action);
            }

            //try to be as responsive as possible
            return MinNextSendTiming();
        }

        private UInt32 MinNextSendTiming()
        {
            // Example: latency 3 gives 10, latency 50 with cap 40 gives 40; the cap is checked
            // first, so a cap below 10 still returns 10.
            UInt32 newCycleTime = _myInterface.ExtraLatency;
            

            //try to be as responsive as possible
            if (newCycleTime > PollingTimeCap)
				return PollingTimeCap;
            //Keep in count that this time is real
            if (newCycleTime < LOWER_LIMIT_MSEC)
				return LOWER_LIMIT_MSEC;
            
            return newCycleTime;
        }

        /// <summary>
        /// Manage receiving with asynchronous thechnique, then polls all the action awaiting a respon, checking if they are done or timeouted.
        /// </summary>
        private bool ReceivePolling()
        {
            FieldBusAccess action;


            lock (_pendingActions)
            {
                //collect all possible answers
                _myInterface.AsynchronousReceive(_pendingActions);

                // The index advances only for actions still waiting, because RemoveAt shifts the
                // next item into slot i.
                for (Int32 i = 0; i < _pendingActions.Count; )
                {
                    action = _pendingActions[i];
                    //don't care if the data are new or not. this operation should be idempotent
                    action.ManageTimeouts();

                    // A paused or stopped action resets the bus before its parsing state is
                    // handled.
                    if (action.Status.State == ValueStage.Paused || action.Status.State == ValueStage.Stopped)
                        _myInterface.ResetBus();

                    switch (_pendingActions[i].Status.Outcome)
                    {
                        case ParsingState.Initial:
                            i++; //continue in listening this action
                            break;

                        case ParsingState.Active:
                            // A timed-out action is taken out of the pending list, marked Idle and
                            // requeued as Urgent, so SubmitNextAction will send it again.
                            FieldBusAccess retryingAction = _pendingActions[i];
                            _pendingActions.RemoveAt(i);
                            // RetryToGo is decremented here without a lower bound check;
                            // ManageTimeouts is expected to stop retrying.
                            retryingAction.RetryToGo--;
                            retryingAction.Status.State = ValueStage.Idle;
                            //schedule
                            lock (_queue)
                            {
                                _queue.Enqueue(retryingAction, PriorityQueueLevel.Urgent);
                            }
                            string logMessage = "Action retried : timeout elapsed " + retryingAction.IdentificationString;
                            logMessage += string.Format("({0})", retryingAction.SequenceNumber);
                            EngineLog.AddMessage(EngineLogClass.NetworkEvent, logMessage);
                            break;

                        case ParsingState.Completed:
                            _pendingActions.RemoveAt(i);
                            break;

                        default:
                            // Removed before throwing so the unknown action is not polled again on
                            // the next cycle.
                            _pendingActions.RemoveAt(i); //remove it anyway
                            throw new ReceivingProcessUncodedStatusException();
                    }
                }
            }
            return true;
        }

        private int Send()
        {
            UInt32 ret = SubmitNextAction();
            //Send Milliseconds to wait till next iteration!
            return (int)ret;
        }

        private int Receive()
        {
            bool ret = ReceivePolling();
            // The receive thread always waits about 1 ms between polls, whatever ReceivePolling
            // returns.
            return 1;
        }

        /// <summary>
        /// Compute the time the fieldBus will spend in waiting a new requet. in the worst case scenario.
        /// The caller using this method should consider to restore the estimation needed from the opration
        /// once the estimation has been used. 
        /// An example of use is in Device.ComputePollingCycle, where we keep track of the time needed by 
        /// the fieldbus to process all the requests we had about different devices.
        /// (we're keeping track of the cumulative addition)
        /// When this method is called again, we restore the cumulated value, and we try another.
        /// </summary>
        /// <param name="timeout">the time in msec after an answer to a request us considered lost. </param>
        /// <param name="pollingTime">a time duration, the polling cycle we're going to examinatethe cost of.</param>
        public UInt32 WorstCaseTimeExtimation(UInt32 timeout, UInt32 pollingTime, UInt32 retries)
        {
            // MaxValue stands for an unbounded cost while no FieldBus is bound.
            if (_myInterface == null)
                return UInt32.MaxValue;
            else
                return _myInterface.WorstCaseTimeExtimation(timeout, pollingTime) * (retries + 1);
        }
        #region -- FIELDS ACCESORS --
        /// <summary>
        /// The driver-specific FieldBus this FieldBusManager is bound to.
        /// </summary>
        public FieldBus FieldBus
        {
            get { return _myInterface; }
            set { _myInterface = value; }
        }

        /// <summary>
        /// First simple trick in order to determin if the pollcycle will 
        /// be responsive enough. by now, the comparison is established upon two
        /// observations: if the network is big in term of device, will have a 
        /// cycle time that will depend on the biggest device. if this device will
        /// have 100msec time to poll, the FieldbusManager will last at least 100msec for each polling cycle.
        /// This kind of verification is not done if the polling cycle is user-configured.
        /// </summary>
        public UInt32 PollingTimeCap
        {
            get { return _pollingTimeCap; }
            set { _pollingTimeCap = value; }
        }
        #endregion
    }
}
