/*
 * Looks a variable up in the workspace by VariableId and pushes the returned DataValue, wrapped in
 * an RpnValue, onto the RPN stack.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes the value of a workspace variable.
    /// </summary>
    [Serializable]
    [ArchiveType(15401u)]
    public class RpnVariableGet : RpnVariableSingleLabel
    {
        public RpnVariableGet()
        { }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (workspace == null)
            {
                return false;
            }
            DataValue val = workspace.GetVariable(VariableId);
            // A missing variable fails the solve and pushes nothing, unlike the existence check,
            // which pushes false.
            if (val == null)
            {
                return false;
            }
            stack.Push(new RpnValue(val));
            return true;
        }
    }
}
