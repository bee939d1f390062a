// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.CrystalReports.Engine.Section,
// one section of a report's layout.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
        public Section(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
