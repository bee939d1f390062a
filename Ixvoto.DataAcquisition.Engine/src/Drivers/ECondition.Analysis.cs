using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// What the driver generator (017) reads out of a parsed condition: the variables it reads and
    /// sets, its lookup keys, the texts it can give, and whether it writes.
    /// </summary>
    public partial class ECondition
    {
        /// <summary>
        /// Ids of the variables the condition reads, in expression order, each once.
        /// </summary>
        public List<string> GetInputVariableIds()
        {
            List<string> ids = new List<string>();
            foreach (RpnItem item in _expression)
            {
                RpnVariable variable = item as RpnVariable;
                if (variable != null && !(variable is RpnVariableSet) && !ids.Contains(variable.VariableId))
                    ids.Add(variable.VariableId);
            }
            return ids;
        }

        /// <summary>
        /// Ids of the variables the condition sets, in expression order, each once.
        /// </summary>
        public List<string> GetOutputVariableIds()
        {
            List<string> ids = new List<string>();
            foreach (RpnItem item in _expression)
            {
                RpnVariableSet variable = item as RpnVariableSet;
                if (variable != null && !ids.Contains(variable.VariableId))
                    ids.Add(variable.VariableId);
            }
            return ids;
        }

        /// <summary>
        /// The keys of every lookup table of the condition.
        /// </summary>
        public List<DataValue> GetLookupKeys()
        {
            List<DataValue> keys = new List<DataValue>();
            foreach (RpnItem item in _expression)
            {
                RpnOperatorLookUp lookUp = item as RpnOperatorLookUp;
                if (lookUp != null) keys.AddRange(lookUp.GetPossibleKeys());
            }
            return keys;
        }

        /// <summary>
        /// The texts the condition can give (its constant values and the values of its lookup
        /// tables), each once; for a unit condition these are the measurement unit ids.
        /// </summary>
        public string[] GetMeasurementUnits()
        {
            List<string> units = new List<string>();
            foreach (RpnItem item in _expression)
            {
                List<DataValue> values = new List<DataValue>();
                RpnValue value = item as RpnValue;
                if (value != null && value.DataValue != null) values.Add(value.DataValue);
                RpnOperatorLookUp lookUp = item as RpnOperatorLookUp;
                if (lookUp != null) values.AddRange(lookUp.GetPossibleValues());
                foreach (DataValue dataValue in values)
                {
                    string text = dataValue == null ? null : dataValue.ToString();
                    if (!string.IsNullOrEmpty(text) && !units.Contains(text)) units.Add(text);
                }
            }
            return units.ToArray();
        }

        /// <summary>
        /// True when the condition writes through an access coordinates item.
        /// </summary>
        public bool IsWriteCondition
        {
            get
            {
                foreach (RpnItem item in _expression)
                {
                    RpnOperatorAccessCoordinates access = item as RpnOperatorAccessCoordinates;
                    if (access != null && access.IsWriteOperation) return true;
                }
                return false;
            }
        }
    }
}
