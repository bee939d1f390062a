// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.CrystalReports.Engine.ReportClass,
// the base of the strongly typed report classes the report designer generates.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass : ReportDocument
    {
        /// <summary>Name of the report file the class stands for.</summary>
        public virtual string ResourceName { get; set; }
    }
}
