namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// One way of reaching a recipient: the kind of message (SMS, fax, e-mail...) and the address.
    /// </summary>
    public class PhysicalDestination
    {
        public virtual int Id { get; set; }

        /// <summary>
        /// The kind of message, a PhysicalDestinationActionidentifierEnum value.
        /// </summary>
        public virtual short ActionCode { get; set; }

        public virtual string Address { get; set; }
    }
}
