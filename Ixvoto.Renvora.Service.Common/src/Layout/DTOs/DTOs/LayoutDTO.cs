using System.Collections.Generic;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs
{
    /// <summary>
    /// A layout page as the designer and the runtime page exchange it (JSON): its header and its
    /// objects.
    /// </summary>
    public class LayoutDTO
    {
        public LayoutDTO()
        {
            objects = new List<LayoutObjectDTO>();
        }

        public int id { get; set; }
        public string name { get; set; }
        public string resolution { get; set; }
        public int backColor { get; set; }
        public List<LayoutObjectDTO> objects { get; set; }
    }
}
