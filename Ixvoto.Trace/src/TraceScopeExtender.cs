using System.Collections.Generic;

namespace Ixvoto.Trace
{
    public static class TraceScopeExtender
    {
        /// <summary>
        /// Starts a scope for tracing with the given trace level using the current scopes tags.
        /// </summary>
        /// <param name="provider">Extended object</param>
        /// <param name="level">Trace level to use</param>
        /// <returns>new usable scope object</returns>
        public static TraceScope Scope(this ITraceScopeProvider provider, TraceLevel level)
        {
            // A null provider yields a scope with an empty tag list instead of throwing, so
            // callers need no null check.
            return provider == null
                ? new TraceScope(level, new string[0])
                : new TraceScope(level, provider.TraceScopeTags);
        }

        /// <summary>
        /// Starts a scope for tracing with the given trace level and using the given list of tags as the tag-scope.
        /// </summary>
        /// <param name="level">Trace level to use</param>
        /// <param name="scopeTags">List or array of tags to use as scope information</param>
        /// <returns>new usable scope object</returns>
        public static TraceScope Scope(this TraceLevel level, IEnumerable<string> scopeTags)
        {
            // A null tag sequence is accepted; the constructor then stores a list holding one
            // empty string.
            return new TraceScope(level, scopeTags);
        }
    }
}
