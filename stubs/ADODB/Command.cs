// ADODB stand-in (see ADODB.csproj): a command's parameter list, which the caller fills and a stored
// procedure call reads (and writes the output and return values back into).
using System;
using System.Collections.Generic;

namespace ADODB
{
    public interface Parameter
    {
        string Name { get; set; }
        DataTypeEnum Type { get; set; }
        ParameterDirectionEnum Direction { get; set; }
        int Size { get; set; }
        object Value { get; set; }
    }

    public class ParameterClass : Parameter
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public ParameterDirectionEnum Direction { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public interface Parameters : IEnumerable<Parameter>
    {
        int Count { get; }
        Parameter this[object Index] { get; }
        void Append(object Object);
    }

    public interface Command
    {
        Parameters Parameters { get; }
        Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value);
    }

    public class CommandClass : Command
    {
        private readonly ParameterList _parameters = new ParameterList();

        public Parameters Parameters
        {
            get { return _parameters; }
        }

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            ParameterClass parameter = new ParameterClass();
            parameter.Name = Name;
            parameter.Type = Type;
            parameter.Direction = Direction;
            parameter.Size = Size;
            parameter.Value = Value;
            return parameter;
        }

        private class ParameterList : List<Parameter>, Parameters
        {
            public Parameter this[object Index]
            {
                get
                {
                    // Only an int counts as a position here. Any other index, a short or long
                    // included, is matched by name ignoring case, and a miss throws
                    // IndexOutOfRangeException. ADO takes any numeric index as an ordinal and
                    // raises a COM error on a miss.
                    if (Index is int) return base[(int)Index];
                    foreach (Parameter parameter in this)
                    {
                        if (string.Equals(parameter.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase))
                            return parameter;
                    }
                    throw new IndexOutOfRangeException(Convert.ToString(Index));
                }
            }

            public void Append(object Object)
            {
                Add((Parameter)Object);
            }
        }
    }
}
