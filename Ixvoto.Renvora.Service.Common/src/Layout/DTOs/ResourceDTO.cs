namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    /// <summary>
    /// A resource a layout object shows or acts on, by the id the page's script handles
    /// (ResourceIDConverter's form of the resource id).
    /// </summary>
    public class ResourceDTO
    {
        public ResourceDTO()
        {
        }

        public ResourceDTO(string id)
        {
            this.id = id;
        }

        public string id { get; set; }
    }
}
