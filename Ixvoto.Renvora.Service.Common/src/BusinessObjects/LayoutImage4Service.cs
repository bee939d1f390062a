using System;

namespace Ixvoto.Renvora.Service.Common.BusinessObjects
{
    /// <summary>
    /// An image of the layout image library with its status and bitmap.
    /// </summary>
    [Serializable]
    public class LayoutImage4Service
    {
        public int Id { get; set; }
        public int ImageStatus { get; set; }
        public byte[] ImageBmp { get; set; }
        public string ImageName { get; set; }
    }
}
