// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.Shared.RequestContext,
// the request a cached report is asked for; the stand-in caches nothing, so it carries no data.
namespace CrystalDecisions.Shared
{
    public class RequestContext
    {
    }
}
