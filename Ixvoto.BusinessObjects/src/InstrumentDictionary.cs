namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A device model of the instrument dictionary.
    /// </summary>
    public class InstrumentDictionary
    {
        public virtual int Id { get; set; }

        public virtual short MicroFamily { get; set; }

        public virtual short ModelCode { get; set; }

        /// <summary>
        /// Name of the model (the Description column).
        /// </summary>
        public virtual string ModelName { get; set; }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
