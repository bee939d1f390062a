using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// What a running driver program works on: the device, the memory map its values are read
    /// from, its variables and the state of its flow.
    /// </summary>
    public class EWorkspace
    {
        private readonly Dictionary<string, DataValue> _variables = new Dictionary<string, DataValue>();

        public EWorkspace(Device device)
        {
            Device = device;
            MemoryMap = new MemoryMap();
        }

        public Device Device { get; private set; }

        public MemoryMap MemoryMap { get; set; }

        public FlowComputer Flow { get; set; }

        /// <summary>
        /// Whether the running program may reach the field bus.
        /// </summary>
        public AllowFieldAccess FieldAccess { get; set; }

        /// <summary>
        /// Null when no variable has that name.
        /// </summary>
        public DataValue GetVariable(string name)
        {
            DataValue value;
            if (name == null || !_variables.TryGetValue(name, out value))
            {
                return null;
            }
            return value;
        }

        public void SetVariable(string name, DataValue value)
        {
            _variables[name] = value;
        }

        public bool RemoveVariable(string name)
        {
            return name != null && _variables.Remove(name);
        }
    }
}
