// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.CrystalReports.Engine.ReportDefinition.
// The layout of a .rpt file can't be read without Crystal Reports, so the stand-in's definition has the two
// sections it renders: the parameter values (report header) and the data rows (details).
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;

    public class ReportDefinition
    {
        private readonly List<Section> _sections = new List<Section> { new Section("ReportHeaderSection1"), new Section("DetailSection1") };

        public IList<Section> Sections
        {
            get { return _sections; }
        }
    }
}
