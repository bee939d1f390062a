using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Removes a variable from the workspace and pushes true when it was there.
    /// </summary>
    [Serializable]
    [ArchiveType(15406u)]
    public class RpnVariableRemove : RpnVariableSingleLabel
    {
        public RpnVariableRemove()
        { }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (workspace == null)
            {
                return false;
            }
            stack.Push(new RpnValue(GetNewBooleanValue(workspace.RemoveVariable(VariableId))));
            return true;
        }
    }
}
