/*
 * Contract for turning a raw image stream into a System.Drawing Image, chosen per file type.
 */
using System.IO;
using System.Drawing;

namespace Ixvoto.Renvora.LayoutConverter.Common.ImageStreamConverters
{
    public interface IByteConverter
    {
        Image Convert(Stream str);
    }
}
