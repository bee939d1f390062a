/*
 * Default streamer that loads an image file and re-encodes it in memory as BMP bytes, whatever
 * format the source file is in.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Ixvoto.Renvora.LayoutConverter.PreConverter.PictureSavers
{
    public class BaseStreamer : IPictureStreamer
    {
        public byte[] SavePicture(string path)
        {
            Image img = Image.FromFile(path);
            MemoryStream ms = new MemoryStream();
            
            img.Save(ms, ImageFormat.Bmp);

            byte[] image = ms.ToArray();

            ms.Close();

            return image;
        }
    }
}
