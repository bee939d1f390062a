/*
 * Decodes any format GDI+ recognises; Image.FromStream needs the stream left open for the whole
 * life of the image.
 */
using System.Drawing;
using System.IO;

namespace Ixvoto.Renvora.LayoutConverter.Common.ImageStreamConverters
{
    public class StandardImageConverter : IByteConverter
    {
        public Image Convert(Stream str)
        {
            return Image.FromStream(str);
        }
    }
}
