/*
 * Contract for turning the image file at a path into bytes for storage.
 */
namespace Ixvoto.Renvora.LayoutConverter.PreConverter
{
    public interface IPictureStreamer
    {
        byte[] SavePicture(string path);
    }
}
