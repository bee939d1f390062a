/*
 * Supplies the tag list that new trace scopes copy as their scope.
 */
using System.Collections.Generic;

namespace Ixvoto.Trace
{
    public interface ITraceScopeProvider
    {
        List<string> TraceScopeTags { get; }
    }
}
