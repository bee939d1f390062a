/*
 * Checks that a line traced at Information level lands in logs/Ixvoto.log under the application
 * folder. It uses a fresh GUID marker so no older line can match, and opens the file shared with
 * its writer.
 */
using System;
using System.IO;
using Ixvoto.Common;
using Ixvoto.Trace;
using Xunit;

namespace Ixvoto.Tests.Trace
{
    public class TracerTests
    {
        [Fact]
        public void TracedLineReachesTheLog4NetFile()
        {
            string marker = "tracer-test-" + Guid.NewGuid();
            Tracer.Trace(TraceLevel.Information, marker);

            string log = Path.Combine(FileSystemHelper.ApplicationFolder, "logs", "Ixvoto.log");
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                Assert.Contains(marker, reader.ReadToEnd());
            }
        }
    }
}
