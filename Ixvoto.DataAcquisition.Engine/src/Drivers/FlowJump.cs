/*
 * An archived flow item whose step only jumps to its label in the workspace and returns that
 * jump's result, without pushing a value by label.
 */
using System;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(15451)]
    public class FlowJump : FlowItem
    {
        public FlowJump() : base() { }

        protected override bool ManageFlow(EWorkspace workspace)
        {
            return JumpToLabel(workspace);
        }

        protected override bool PushValueByLabel
        {
            get { return false; }
        }
    }
}
