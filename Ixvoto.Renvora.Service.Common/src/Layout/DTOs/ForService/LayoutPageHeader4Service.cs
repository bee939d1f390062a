using System;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService
{
    /// <summary>
    /// Header of a layout page: what the layout list shows and what create, save, delete and duplicate act on.
    /// </summary>
    [Serializable]
    public class LayoutPageHeader4Service
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Resolution { get; set; }
        public int BackColor { get; set; }
    }
}
