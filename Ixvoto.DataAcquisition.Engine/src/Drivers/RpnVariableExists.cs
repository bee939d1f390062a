/*
 * Pushes onto the RPN stack a boolean that is true when the workspace returns a value for
 * VariableId; a missing variable gives a normal false result, and Solve fails only when there is
 * no workspace.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Pushes true when the workspace holds the variable.
    /// </summary>
    [Serializable]
    [ArchiveType(15405u)]
    public class RpnVariableExists : RpnVariableSingleLabel
    {
        public RpnVariableExists()
        { }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            if (workspace == null)
            {
                return false;
            }
            stack.Push(new RpnValue(GetNewBooleanValue(workspace.GetVariable(VariableId) != null)));
            return true;
        }
    }
}
