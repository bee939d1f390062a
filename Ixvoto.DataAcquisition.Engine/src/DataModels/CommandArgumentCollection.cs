using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// The arguments of a network command and the values a caller gives them.
    /// </summary>
    public class CommandArgumentCollection : ICommandArgumentCollection
    {
        private readonly List<ISingleCommandArgument> _arguments = new List<ISingleCommandArgument>();
        private readonly Dictionary<string, DataValue> _values = new Dictionary<string, DataValue>();

        public List<ISingleCommandArgument> ArgumentList
        {
            get { return _arguments; }
        }

        /// <summary>
        /// Values by argument id.
        /// </summary>
        internal Dictionary<string, DataValue> Values
        {
            get { return _values; }
        }

        internal void Add(ISingleCommandArgument argument)
        {
            _arguments.Add(argument);
        }

        /// <summary>
        /// False when the command has no such argument or the value isn't one of the engine's.
        /// </summary>
        public bool SetValue(string argumentId, IWritableDataValue value)
        {
            DataValue dataValue = value as DataValue;
            if (dataValue == null || !_arguments.Exists(delegate(ISingleCommandArgument argument) { return argument.Id == argumentId; }))
            {
                return false;
            }
            _values[argumentId] = dataValue;
            return true;
        }
    }
}
