/*
 * Carries a trace level, a debug-only flag and a tag list for one tracing scope; constructors copy
 * the given tags, putting in a single empty tag when the tags argument is null.
 */
using System.Collections.Generic;

namespace Ixvoto.Trace
{
    public struct TraceScope
    {
        private List<string> _tags;

        public static implicit operator TraceScope(TraceLevel level)
        {
            return new TraceScope() {Level = level};
        }

        public TraceScope(TraceLevel level, IEnumerable<string> tags, string additionalDebugTag)
        {
            this = new TraceScope();
            Level = level;
            DebugOnly = true;
            // The debug tag goes after the copied tags, so tags {a, b} with debug tag c give {a,
            // b, c}.
            _tags = new List<string>(tags ?? new[] {""}) {additionalDebugTag};
        }

        public TraceScope(TraceLevel level, IEnumerable<string> tags)
        {
            this = new TraceScope();
            Level = level;
            DebugOnly = false;
            _tags = new List<string>(tags ?? new[] {""});
        }

        public TraceScope(TraceLevel level, params string[] tags)
        {
            this = new TraceScope();
            Level = level;
            DebugOnly = false;
            _tags = new List<string>(tags ?? new[] {""});
        }

        public bool DebugOnly { get; set; }
        public TraceLevel Level { get; set; }

        public List<string> Tags
        {
            // Default and implicitly converted instances have no list yet, so one is created on
            // first read.
            get { return _tags ?? (_tags = new List<string>()); }
        }
    }
}
