using BinaryConversion;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The value a write operation builds, as the driver generator (017) evaluates it at compile time.
    /// </summary>
    public partial class WriteSpecification
    {
        /// <summary>
        /// Runs the value building program with the arguments in the workspace (a workspace with no
        /// device when none is given) and returns the value it leaves in the write variable; null
        /// when there is no program or it fails.
        /// </summary>
        public DataValue GetDataValue(EWorkspace workspace, NetCommandArgumentCollection arguments)
        {
            if (ValueBuildingProgram == null) return null;
            if (workspace == null) workspace = new EWorkspace(null);
            if (arguments != null) arguments.SetInto(workspace);
            if (!ValueBuildingProgram.Run(workspace, AllowFieldAccess.No)) return null;
            // The same write variable the engine reads when it executes a network command.
            return workspace.GetVariable(StringTable.GetString(2941));
        }
    }
}
