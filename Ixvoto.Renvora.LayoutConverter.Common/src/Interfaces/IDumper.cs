/*
 * Contract for a status-specific writer that saves an image to disk and records its row in the
 * database.
 */
namespace Ixvoto.Renvora.LayoutConverter.Common.Interfaces
{
    public interface IDumper
    {
        void DumpToFileSystem(LayoutImage image);

        void WriteRowToDB(int id, string fileName);
    }
}
