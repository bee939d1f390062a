// Stand-in for Crystal Reports (a renderer that can't be had here): a report parameter field, created the
// first time a value is set on its name.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;
    using CrystalDecisions.Shared;

    public class ParameterFieldDefinition : IParameterField
    {
        private readonly List<object> _currentValues = new List<object>();

        public ParameterFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<object> CurrentValues
        {
            get { return _currentValues; }
        }
    }
}
