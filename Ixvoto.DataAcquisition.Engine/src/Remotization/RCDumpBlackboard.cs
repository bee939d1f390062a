/*
 * A remote command that does nothing when started; EndExecute returns the result of
 * Dam.SharedBlackboard.Save(). WaitCondition always returns false.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
    /// <summary>
    /// Asks the remote engine for its blackboard, saved as bytes.
    /// </summary>
    [Serializable]
    [ArchiveType(50001)]
    public class RCDumpBlackboard : DamRemoteCommand
    {
        public RCDumpBlackboard()
            : base()
        {
        }

        public override void StartExecute()
        {
        }

        public override bool WaitCondition()
        {
            return false;
        }

        public override Object EndExecute()
        {
            // The saved blackboard is this command's result object.
            return Dam.SharedBlackboard.Save();
        }
    }
}
