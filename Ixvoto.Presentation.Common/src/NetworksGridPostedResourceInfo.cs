using Ixvoto.Enums;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A resource as posted from the grid, with the name and alarm delay typed in.
    /// </summary>
    public class NetworksGridPostedResourceInfo
    {
        public NetworksGridPostedResourceInfo(string code, ResourceType type)
        {
            Code = code;
            Type = type;
        }

        public string Code { get; private set; }

        public ResourceType Type { get; private set; }

        public string Id { get; set; }

        public bool Selected { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public int Delay { get; set; }
    }
}
