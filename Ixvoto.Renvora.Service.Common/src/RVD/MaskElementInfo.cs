using System;

namespace Ixvoto.Renvora.Service.Common.RVD
{
    /// <summary>
    /// One element of a mask: a led (one bit of the display buffer), a text field (a run of
    /// characters of the display buffer) or a key (a function code). Attribute names of the mask
    /// file: Id, Left, Top, Width, Height, Offset, Bit, Length, FunctionCode, OnImage, OffImage.
    /// </summary>
    [Serializable]
    public class MaskElementInfo
    {
        public string Kind { get; set; }
        public int Id { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Position in the display buffer: the byte of a led, the first character of a text.
        /// </summary>
        public int Offset { get; set; }
        /// <summary>
        /// Led bit inside its byte; for a blinking led the next bit tells the blink.
        /// </summary>
        public int Bit { get; set; }
        public int Length { get; set; }
        public int FunctionCode { get; set; }
        public string OnImage { get; set; }
        public string OffImage { get; set; }
    }
}
