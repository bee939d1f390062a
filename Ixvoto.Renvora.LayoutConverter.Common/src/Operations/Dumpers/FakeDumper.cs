/*
 * Handles images whose status has no real dumper: both operations only write a log line, so
 * nothing reaches disk or the database.
 */
using Ixvoto.Renvora.LayoutConverter.Common.Interfaces;

namespace Ixvoto.Renvora.LayoutConverter.Common.Operations.Dumpers
{
    public class FakeDumper : IDumper
    {
        public void DumpToFileSystem(LayoutImage image)
        {
            LogWriter.WriteLog(this.GetType().Name, "Data inconsistent on writing to filesystem");
        }

        public void WriteRowToDB(int id, string fileName)
        {
            LogWriter.WriteLog(this.GetType().Name, "Data inconsistent on writing to DB");
        }
    }
}
