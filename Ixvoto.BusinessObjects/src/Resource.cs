namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A resource shown by a layout object, named by its virtual resource id.
    /// </summary>
    public class Resource
    {
        public Resource()
        {
        }

        public Resource(int id)
        {
            Id = id;
        }

        public virtual int Id { get; set; }
    }
}
