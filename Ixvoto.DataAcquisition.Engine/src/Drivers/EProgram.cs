using System;
using System.Collections.Generic;
using BinaryConversion;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A driver program: a list of conditions solved in order, unless a flow item moves the
    /// program counter. Each result is kept in the workspace for the jump that follows it.
    /// </summary>
    [Serializable]
    [ArchiveType(15010u)]
    [ArchiveType(15001u, typeof(List<ECondition>))]
    public partial class EProgram
    {
        private const uint CONDITION_LIST_PID = 1;
        private const uint ITERATIONS_SAFETY_CAP_PID = 2;
        private const uint CALL_STACK_SAFETY_CAP_PID = 3;

        private List<ECondition> _conditionList;
        private int _iterationsSafetyCap;
        private int _callStackSafetyCap;

        public EProgram()
        {
            _conditionList = new List<ECondition>();
        }

        [ArchiveProperty(CONDITION_LIST_PID)]
        public List<ECondition> ConditionList
        {
            get { return _conditionList; }
            set { _conditionList = value; }
        }

        /// <summary>
        /// Most conditions one run may solve; zero or less means no cap.
        /// </summary>
        [ArchiveProperty(ITERATIONS_SAFETY_CAP_PID)]
        public int IterationsSafetyCamp
        {
            get { return _iterationsSafetyCap; }
            set { _iterationsSafetyCap = value; }
        }

        /// <summary>
        /// Deepest call stack one run may reach; zero or less means no cap.
        /// </summary>
        [ArchiveProperty(CALL_STACK_SAFETY_CAP_PID)]
        public int CallStackSafetyCap
        {
            get { return _callStackSafetyCap; }
            set { _callStackSafetyCap = value; }
        }

        /// <summary>
        /// Runs the program on the workspace; false when a condition fails or a safety cap is hit.
        /// </summary>
        public bool Run(EWorkspace workspace, AllowFieldAccess fieldAccess)
        {
            if (workspace == null)
            {
                return false;
            }
            if (_conditionList == null || _conditionList.Count == 0)
            {
                return true;
            }
            workspace.FieldAccess = fieldAccess;
            FlowComputer flow = new FlowComputer(BuildFlowMap());
            flow.ProgramCounter = 0;
            workspace.Flow = flow;

            int iterations = 0;
            while (flow.ProgramCounter.HasValue && flow.ProgramCounter.Value >= 0 && flow.ProgramCounter.Value < _conditionList.Count)
            {
                iterations++;
                if (_iterationsSafetyCap > 0 && iterations > _iterationsSafetyCap)
                {
                    return false;
                }
                if (_callStackSafetyCap > 0 && flow.CallStack.Count > _callStackSafetyCap)
                {
                    return false;
                }
                int counter = flow.ProgramCounter.Value;
                ECondition condition = _conditionList[counter];
                if (condition != null)
                {
                    DataValue result = condition.Solve(workspace);
                    if (result == null)
                    {
                        return false;
                    }
                    workspace.SetVariable(StringTable.GetString(2941), result);
                }
                // Flow items set the counter themselves; any other condition goes on to the next.
                if (flow.ProgramCounter.HasValue && flow.ProgramCounter.Value == counter && !EndsWithFlowItem(condition))
                {
                    flow.ProgramCounter = counter + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the addresses every condition reads.
        /// </summary>
        public void AddAddresses(MemoryAddressCollection addresses)
        {
            if (_conditionList == null)
            {
                return;
            }
            foreach (ECondition condition in _conditionList)
            {
                if (condition != null)
                {
                    condition.AddAddresses(addresses);
                }
            }
        }

        private Dictionary<string, int> BuildFlowMap()
        {
            Dictionary<string, int> flowMap = new Dictionary<string, int>();
            for (int index = 0; index < _conditionList.Count; index++)
            {
                ECondition condition = _conditionList[index];
                if (condition == null || condition.Labels == null)
                {
                    continue;
                }
                foreach (string label in condition.Labels)
                {
                    if (label != null && !flowMap.ContainsKey(label))
                    {
                        flowMap.Add(label, index);
                    }
                }
            }
            return flowMap;
        }

        private static bool EndsWithFlowItem(ECondition condition)
        {
            return condition != null && condition.Expression != null && condition.Expression.Count > 0
                && condition.Expression[condition.Expression.Count - 1] is FlowItem;
        }
    }
}
