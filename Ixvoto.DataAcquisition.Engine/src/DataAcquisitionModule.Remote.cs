/*
 * Runs a serialized remote command and returns a serialized reply, whatever the outcome. The
 * request must deserialize to a DamRemoteCommand, otherwise a failure reply is returned. The
 * command is started, polled every half second through WaitCondition until it reports completion
 * or its Timeout elapses, and then its EndExecute result is sent back. The timeout case and any
 * exception each produce their own failure reply.
 */
namespace Ixvoto.DataAcquisition.Engine
{
    using System;
    using System.Threading;
    
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Engine.Binarization;
    using Ixvoto.DataAcquisition.Engine.Remotization;

    public partial class DataAcquisitionModule
    {
        public byte[] ExecuteRemote(byte[] request)
        {
        	string definedMsg = "DataAcquisitionModule : \r\nOnly DamRemoteCommand can be executed";
            // The default reply covers payloads that are not a DamRemoteCommand; it is replaced on
            // every other path.
            object requestedReply = new RCFailure(definedMsg);

            object o = BinarizationHelpers.BinaryDeserialize(request);
            DamRemoteCommand remoteCommand = o as DamRemoteCommand;

            if (remoteCommand != null)
            {
                remoteCommand.Dam = this;
                try
                {
                    remoteCommand.StartExecute();
                    TimeTicks start = TimeTicks.Now;
                    TimeTicks now = start;
                    bool timeout = true;
                    // WaitCondition returning false means the command is finished; with a
                    // two-second Timeout it is polled at about 0, 0.5, 1 and 1.5 seconds before
                    // the loop gives up.
                    while(now - start < remoteCommand.Timeout)
                    {
                        bool needToLoop = remoteCommand.WaitCondition();
                        if (!needToLoop)
                        {
                            timeout = false;
                            break;
                        }
                        else
                        {
                            Thread.Sleep(500);
                            now = TimeTicks.Now;
                        }
                    }
                    // The flag stays true only when the loop ran out of time without WaitCondition
                    // ever returning false.
                    if (timeout)
                    {
                    	definedMsg = "Timeout for remote command execution";
                        requestedReply = new RCFailure(definedMsg);
                    }
                    else
                    {
                        requestedReply = remoteCommand.EndExecute();
                    }
                }
                catch (Exception e)
                {
                	definedMsg = "Exception during processing";
                    // Exceptions from StartExecute, WaitCondition or EndExecute are caught and
                    // returned in the reply with their message and stack trace instead of
                    // propagating to the caller.
                    requestedReply = new RCFailure(definedMsg, e.Message, e.StackTrace);
                }
            }

            return BinarizationHelpers.BinarySerialize(requestedReply);
        }

        public void SetRemoteHelper()
        {
        }

        /// <summary>
        /// Backing field for the counter of pending interface reconstructions that
        /// LoadConfiguration sets and the completion handler decrements.
        /// </summary>
        uint _numberOfInterfacesAwaitedBeforeLoadConfCompleted = 0;
    }
}
