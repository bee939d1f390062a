using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Ixvoto.Renvora.Service.LifeTest;
using Ixvoto.Trace;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;

namespace Ixvoto.Tests.LifeTest
{
    /// <summary>
    /// Starts the LifeTest service the way mono-service does and runs one round of its checks at once (the
    /// timer would wait MainTimer minutes). Lives in an application domain with the run's configuration file;
    /// returns what the round wrote to the Renvora event log and to the trace. The trace is taken from the
    /// log4net repository of this domain: its file, logs/Ixvoto.log, stays locked by the test domain's
    /// appender once a test there has traced.
    /// </summary>
    public class LifeTestRunner : MarshalByRefObject
    {
        public string[] RunChecks(out string[] trace)
        {
            // The trace engine configures log4net from Ixvoto.Trace.config first, then the round's lines are kept.
            Tracer.Initialize();
            var memory = new MemoryAppender();
            ((Hierarchy)LogManager.GetRepository()).Root.AddAppender(memory);
            string[] events;
            using (var service = new LifeTestService())
            {
                int before = new EventLog("Renvora").Entries.Count;
                service.MyOnStart();
                typeof(LifeTestService).GetMethod("ProcessTimerCallcack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { null });
                typeof(LifeTestService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
                events = new EventLog("Renvora").Entries.Cast<EventLogEntry>().Skip(before).Select(e => e.Message.Trim()).ToArray();
            }
            trace = memory.GetEvents().Select(e => e.RenderedMessage).ToArray();
            return events;
        }
    }
}
