using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvoto.Renvora.Service.Common.RVD
{
    /// <summary>
    /// Layout of one instrument mask for the remote visual display: the mask image with its
    /// position, the blink and key-press times, the display elements drawn over it and the keys
    /// that can be pressed. The header values are read by name from the HeaderInformation part of
    /// the mask file (see HeaderReader); the XmlElement names are the tags of that part.
    /// </summary>
    [Serializable]
    public class MaskInfo
    {
        public MaskInfo(string imageUrl, int xpos, int ypos, int originX, int originY, int blinkTime, int keyPressTime,
            IList<MaskElementInfo> elements, IList<MaskElementInfo> keys)
        {
            ImageUrl = imageUrl;
            Xpos = xpos;
            Ypos = ypos;
            OriginX = originX;
            OriginY = originY;
            BlinkTime = blinkTime;
            KeyPressTime = keyPressTime;
            Elements = elements ?? new List<MaskElementInfo>();
            Keys = keys ?? new List<MaskElementInfo>();
        }

        [XmlElement("Bitmap")]
        public string ImageUrl { get; set; }

        [XmlElement("Left")]
        public int Xpos { get; set; }

        [XmlElement("Top")]
        public int Ypos { get; set; }

        [XmlElement("OffsetX")]
        public int OriginX { get; set; }

        [XmlElement("OffsetY")]
        public int OriginY { get; set; }

        public int BlinkTime { get; set; }

        public int KeyPressTime { get; set; }

        /// <summary>
        /// Leds and text fields, in the order of the mask file.
        /// </summary>
        public IList<MaskElementInfo> Elements { get; set; }

        /// <summary>
        /// Keys of the instrument; each carries the function code sent when it is pressed.
        /// </summary>
        public IList<MaskElementInfo> Keys { get; set; }

        /// <summary>
        /// The instrument the mask is shown for, set when RVD mode starts.
        /// </summary>
        public int NetworkHandle { get; set; }

        public int Address { get; set; }
    }
}
