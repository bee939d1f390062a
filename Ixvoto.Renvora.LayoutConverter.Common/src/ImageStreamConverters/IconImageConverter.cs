/*
 * Reads an icon stream and converts it to a Bitmap, so icons come back as the same Image type as
 * other formats.
 */
using System.Drawing;
using System.IO;

namespace Ixvoto.Renvora.LayoutConverter.Common.ImageStreamConverters
{
    public class IconImageConverter : IByteConverter
    {
        public Image Convert(Stream str)
        {
            return new Icon(str).ToBitmap();
        }
    }
}
