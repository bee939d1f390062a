/*
 * Chooses a decoder by file extension: names ending in .ico go to IconImageConverter, everything
 * else to StandardImageConverter.
 */
using System.Drawing;
using System.IO;
using System.Collections.Generic;

namespace Ixvoto.Renvora.LayoutConverter.Common.ImageStreamConverters
{
    public static class ImageDataConverter
    {
        static IDictionary<string, IByteConverter> cases;
        static ImageDataConverter()
        {
            cases = new Dictionary<string, IByteConverter>();

            cases.Add(".ico", new IconImageConverter());
        }

        public static Image Convert(string fileName, Stream s)
        {
            foreach (var key in cases.Keys)
            {
                // The comparison is exact and case-sensitive, so "logo.ico" takes the icon path
                // while "LOGO.ICO" falls through to Image.FromStream.
                if (key == Path.GetExtension(fileName))
                {
                    return cases[key].Convert(s);
                }
            }

            return new StandardImageConverter().Convert(s);
        }
    }
}
