// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.CrystalReports.Engine.ReportDocument.
// Holds the report's file name, the data set it is bound to and its parameter values; CrystalReportViewer
// renders them. The .rpt layout itself can't be read here and is not needed for that.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using CrystalDecisions.Shared;

    public class ReportDocument : Component
    {
        private readonly ReportDefinition _reportDefinition = new ReportDefinition();
        private readonly DataDefinition _dataDefinition = new DataDefinition();

        /// <summary>Path of the report file (.rpt).</summary>
        public string FileName { get; set; }

        public ReportDefinition ReportDefinition
        {
            get { return _reportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { return _dataDefinition; }
        }

        /// <summary>The data the report shows: one table per report table.</summary>
        internal DataSet DataSource { get; private set; }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        /// <summary>
        /// Sets the value of the named parameter; an array sets the parameter's list of values.
        /// </summary>
        public void SetParameterValue(string name, object val)
        {
            IParameterField field = _dataDefinition.ParameterFields.FirstOrDefault(f => f.Name == name);
            if (field == null)
            {
                field = new ParameterFieldDefinition(name);
                _dataDefinition.ParameterFields.Add(field);
            }

            field.CurrentValues.Clear();
            if (val is ICollection values)
            {
                foreach (object value in values)
                {
                    field.CurrentValues.Add(value);
                }
            }
            else
            {
                field.CurrentValues.Add(val);
            }
        }
    }
}
