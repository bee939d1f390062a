using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// What the driver generator (017) reads out of a program.
    /// </summary>
    public partial class EProgram
    {
        /// <summary>
        /// Ids of the variables the conditions of the program set, in program order, each once.
        /// </summary>
        public List<string> GetOutputVariableIds()
        {
            List<string> ids = new List<string>();
            if (ConditionList == null) return ids;
            foreach (ECondition condition in ConditionList)
            {
                foreach (string id in condition.GetOutputVariableIds())
                    if (!ids.Contains(id)) ids.Add(id);
            }
            return ids;
        }
    }
}
