namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A resource value read through the data-acquisition manager.
    /// </summary>
    public class DamResourceValue
    {
        public int ResourceId { get; set; }

        public object ResourceValue { get; set; }
    }
}
