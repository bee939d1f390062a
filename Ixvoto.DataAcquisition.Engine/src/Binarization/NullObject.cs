/*
 * Declares an empty archivable type registered under archive type code zero.
 */
namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    [ArchiveType(0)]
    public class NullObject
    {
        public NullObject() { }
    }
}
