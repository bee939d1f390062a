// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.CrystalReports.Engine.DataDefinition,
// the report's parameter fields in the order their values were first set.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;
    using CrystalDecisions.Shared;

    public class DataDefinition
    {
        private readonly List<IParameterField> _parameterFields = new List<IParameterField>();

        public IList<IParameterField> ParameterFields
        {
            get { return _parameterFields; }
        }
    }
}
