// Stand-in for the QUARORO routing COM server: the state its three objects share in the one server
// process (which routing services run) and the outbox folder messages are written to
// (QUARORO_OUTBOX, or QuaroroOutbox next to the assembly).
using System;
using System.IO;

namespace DorveDex
{
    internal static class QuaroroServer
    {
        public static bool FaxStarted;
        public static bool SmsStarted;
        public static bool EmailStarted;

        public static string Outbox
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("QUARORO_OUTBOX");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Path.GetDirectoryName(typeof(QuaroroServer).Assembly.Location), "QuaroroOutbox");
                }
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
