using System;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService
{
    /// <summary>
    /// A layout page with all its objects; the lower-case objects is the name the service fills.
    /// </summary>
    [Serializable]
    public class Layout4Service
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Resolution { get; set; }
        public int BackColor { get; set; }
        public LayoutObject4Service[] objects { get; set; }
    }
}
