// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.Shared.ExportOptions.
// The report designer classes name it only for their toolbox bitmap; the stand-in exports nothing.
namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }
}
