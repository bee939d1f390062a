namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A device model of the instrument dictionary.
    /// </summary>
    public class InstrumentDictionary
    {
        public virtual int Id { get; set; }
    }
}
