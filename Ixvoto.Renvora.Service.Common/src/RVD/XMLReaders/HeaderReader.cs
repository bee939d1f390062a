using Ixvoto.Business;
using System.Xml;

namespace Ixvoto.Renvora.Service.Common.RVD.XMLReaders
{
  /// <summary>
  /// Builds a MaskInfo from one header node and points its image path into the content folder.
  /// </summary>
  public class HeaderReader
  {
    /// <summary>
    /// The name of the bitmap file tag in the <HeaderInformation> part of the input xml. 
    /// </summary>
    private const string HEADER_TAG_BITMAP      = "Bitmap";

    /// <summary>
    /// The name of the "Left" tag.
    /// </summary>
    private const string HEADER_TAG_LEFT        = "Left";

    /// <summary>
    /// The name of the "Top" tag.
    /// </summary>
    private const string HEADER_TAG_TOP         = "Top";

    /// <summary>
    /// The name of the "OffsetX" tag.
    /// </summary>
    private const string HEADER_TAG_OFFSETX     = "OffsetX";

    /// <summary>
    /// The name of the "OffsetY" tag.
    /// </summary>
    private const string HEADER_TAG_OFFSETY     = "OffsetY";

    /// <summary>
    /// The name of the "BlinkTime" tag.
    /// </summary>
    private const string HEADER_TAG_BLINKTIME   = "BlinkTime";

    /// <summary>
    /// The name of the "KeyPressTime" tag.
    /// </summary>
    private const string HEADER_TAG_KEYPRESSTIME = "KeyPressTime";


    private XmlNode _header;
    private string _rootFolder;

		public HeaderReader(XmlNode header, string rootFolder)
    {
      _header = header;

      _rootFolder = rootFolder;
    }

    /// <summary>
    /// Returns the mask information read from the header.
    /// </summary>
    /// <returns>the mask information read from the header.</returns>
    public MaskInfo GetMaskInfoHeader()
    {
      string imageUrl = string.Empty;
      int Xpos = 0;
      int Ypos = 0;
      int originX = 0;
      int originY = 0;
      int blinkTime = 0;
      int keyPressTime = 0;

      // Zero and empty defaults stay for any property the header does not set.
      MaskInfo maskInfoHeader = new MaskInfo(imageUrl, Xpos, Ypos, originX, originY, blinkTime, keyPressTime, null, null);

			// get all properties using reflection
		  XmlPropertyReflector<MaskInfo> reflector = new XmlPropertyReflector<MaskInfo>();
		  // Passed by ref, so the reflector may replace the instance. This must run before the
		  // path join below, because ImageUrl only comes from the XML here. That join returns the
		  // root folder alone when ImageUrl is empty, drops the root when ImageUrl is already
		  // absolute, and throws if either part is null.
		  reflector.AssignProperties(ref maskInfoHeader, _header);

      //The image Url is combined with the root folder
      maskInfoHeader.ImageUrl = System.IO.Path.Combine(_rootFolder, maskInfoHeader.ImageUrl);

      return maskInfoHeader;
    }
  }
}
