using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixvoto.Renvora.Service.LifeTest;

namespace Ixvoto.Tests.LifeTest
{
    /// <summary>
    /// Starts the LifeTest service the way mono-service does and runs one round of its checks at once (the
    /// timer would wait MainTimer minutes). Lives in an application domain with the run's configuration file;
    /// returns what the round wrote to the Renvora event log and to the trace (logs/Ixvoto.log).
    /// </summary>
    public class LifeTestRunner : MarshalByRefObject
    {
        public string[] RunChecks(out string[] trace)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "Ixvoto.log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            string[] events;
            using (var service = new LifeTestService())
            {
                int before = new EventLog("Renvora").Entries.Count;
                service.MyOnStart();
                typeof(LifeTestService).GetMethod("ProcessTimerCallcack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { null });
                typeof(LifeTestService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
                events = new EventLog("Renvora").Entries.Cast<EventLogEntry>().Skip(before).Select(e => e.Message.Trim()).ToArray();
            }
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                reader.BaseStream.Seek(start, SeekOrigin.Begin);
                trace = reader.ReadToEnd().Split('\n');
            }
            return events;
        }
    }
}
