using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The arguments of a network command as the value building programs see them: the given value
    /// of each argument, or its empty value when none is given.
    /// </summary>
    public class NetCommandArgumentCollection
    {
        private readonly IDictionary<string, DataValue> _values;
        private readonly List<WriteArgumentSpecification> _arguments;

        public NetCommandArgumentCollection(IDictionary<string, DataValue> values, List<WriteArgumentSpecification> arguments)
        {
            _values = values;
            _arguments = arguments;
        }

        /// <summary>
        /// Sets one workspace variable per argument, named by its id.
        /// </summary>
        public void SetInto(EWorkspace workspace)
        {
            if (_arguments == null) return;
            foreach (WriteArgumentSpecification argument in _arguments)
            {
                DataValue value;
                if (_values == null || !_values.TryGetValue(argument.Id, out value)) value = argument.GetEmptyDataValue();
                workspace.SetVariable(argument.Id, value);
            }
        }
    }
}
