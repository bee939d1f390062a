/*
 * Static Trace overloads that take a TraceScope forward to the shared Tracer.Instance, using the
 * scope's level and a message passed through Tagged, so callers give no level of their own.
 */
using System;

namespace Ixvoto.Trace
{
    /// <summary>
    /// Tracing under a scope: the scope's level, with its tags put in front of the message.
    /// </summary>
    public partial class Tracer
    {
        public static void Trace(TraceScope scope, object sourceObjectOrType, string message)
        {
            Tracer.Instance.Trace(scope.Level, sourceObjectOrType, Tagged(scope, message));
        }

        public static void Trace(TraceScope scope, object sourceObjectOrType, string message, Exception exception)
        {
            Tracer.Instance.Trace(scope.Level, sourceObjectOrType, Tagged(scope, message), exception);
        }

        public static void Trace(TraceScope scope, object sourceObjectOrType, string memberName, object[] parameters, string message)
        {
            Tracer.Instance.Trace(scope.Level, sourceObjectOrType, memberName, parameters, Tagged(scope, message));
        }

        private static string Tagged(TraceScope scope, string message)
        {
            // Tags "db" and "io" with message "x" give "[db,io] x"; with no tags the message
            // passes unchanged, without brackets.
            return scope.Tags.Count == 0 ? message : "[" + string.Join(",", scope.Tags.ToArray()) + "] " + message;
        }
    }
}
