using System;
using System.Diagnostics;

namespace Ixvoto
{
    /// <summary>
    /// Stops in the debugger at a point that should never be reached; does nothing when no
    /// debugger is attached.
    /// </summary>
    public static class SolviZa
    {
        public static void Break()
        {
            if (Debugger.IsAttached)
                Debugger.Break();
        }

        public static void Break(Exception exception)
        {
            Debug.WriteLine(exception);
            Break();
        }
    }
}
