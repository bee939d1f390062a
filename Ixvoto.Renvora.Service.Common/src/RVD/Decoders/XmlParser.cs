/*
 * Loads an instrument model's mask file into a MaskInfo for the remote visual display. The
 * constructor fixes the file path and the image url base once. GetMaskInfo loads the whole
 * document and has HeaderReader build the MaskInfo from the header part, then fills Elements and
 * Keys with ReadElements. Each element's Kind is its tag name, which MaskDecoder compares with
 * "Led". A missing numeric attribute becomes 0 and a missing image attribute becomes null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Ixvoto.Renvora.Service.Common.RVD.XMLReaders;

namespace Ixvoto.Renvora.Service.Common.RVD.Decoders
{
    /// <summary>
    /// Reads the mask file of an instrument model (RootFolder/maskFolder/fileName): the
    /// HeaderInformation part, then the Led and Text elements of the Elements part and the Key
    /// elements of the Keys part. Image names are turned into urls under
    /// ResourceRootUrl/maskFolder.
    /// </summary>
    public class XmlParser
    {
        private const string TAG_HEADER = "HeaderInformation";
        private const string TAG_ELEMENTS = "Elements";
        private const string TAG_KEYS = "Keys";

        private string _maskFile;
        private string _contentUrl;

        public XmlParser(string rootFolder, string resourceRootUrl, string maskFolder, string fileName)
        {
            // On Windows, "masks", "M10" and "m10.xml" give masks\M10\m10.xml.
            _maskFile = Path.Combine(Path.Combine(rootFolder, maskFolder), fileName);
            // Trailing slashes are trimmed so that the join has one slash: "res/" and "M10" give
            // "res/M10", and a null root gives "/M10".
            _contentUrl = (resourceRootUrl ?? string.Empty).TrimEnd('/') + "/" + maskFolder;
        }

        /// <summary>
        /// Parses the mask file; a file without a header part is not a mask.
        /// </summary>
        public MaskInfo GetMaskInfo()
        {
            XmlDocument document = new XmlDocument();
            document.Load(_maskFile);

            // A bare name selects only direct children of the root element, so a nested
            // HeaderInformation is not found.
            XmlNode header = document.DocumentElement.SelectSingleNode(TAG_HEADER);
            if (header == null)
            {
                throw new XmlException(TAG_HEADER + " not found in " + _maskFile);
            }
            MaskInfo maskInfo = new HeaderReader(header, _contentUrl).GetMaskInfoHeader();
            // HeaderReader joins with the file-system separator; the image is reached by url.
            maskInfo.ImageUrl = maskInfo.ImageUrl.Replace('\\', '/');
            // A missing Elements or Keys part gives an empty list rather than null, so the list
            // copies in DisplayRVD4Service still work.
            maskInfo.Elements = ReadElements(document.DocumentElement.SelectSingleNode(TAG_ELEMENTS));
            maskInfo.Keys = ReadElements(document.DocumentElement.SelectSingleNode(TAG_KEYS));
            return maskInfo;
        }

        private IList<MaskElementInfo> ReadElements(XmlNode parent)
        {
            List<MaskElementInfo> elements = new List<MaskElementInfo>();
            if (parent == null)
            {
                return elements;
            }
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Comments and whitespace are skipped, but any element counts whatever its tag, so
                // an unknown tag under Elements is decoded as text.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                MaskElementInfo element = new MaskElementInfo();
                element.Kind = node.Name;
                element.Id = ReadInt(node, "Id");
                element.Left = ReadInt(node, "Left");
                element.Top = ReadInt(node, "Top");
                element.Width = ReadInt(node, "Width");
                element.Height = ReadInt(node, "Height");
                element.Offset = ReadInt(node, "Offset");
                element.Bit = ReadInt(node, "Bit");
                element.Length = ReadInt(node, "Length");
                element.FunctionCode = ReadInt(node, "FunctionCode");
                element.OnImage = ReadUrl(node, "OnImage");
                element.OffImage = ReadUrl(node, "OffImage");
                elements.Add(element);
            }
            return elements;
        }

        private static int ReadInt(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            // A non-numeric or empty value throws FormatException, which ends the whole parse.
            return attribute == null ? 0 : Convert.ToInt32(attribute.Value, CultureInfo.InvariantCulture);
        }

        private string ReadUrl(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            // The name is appended as written, with no backslash replacement.
            return attribute == null ? null : _contentUrl + "/" + attribute.Value;
        }
    }
}
