namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A field-bus adapter profile: its id (a FieldBusCommunicationSettings value), the retries and
    /// the timing factors, as "f1;f2;..." text.
    /// </summary>
    public class AdapterProfile
    {
        public AdapterProfile(int id, int retry, string factorsString)
        {
            Id = id;
            Retry = retry;
            FactorsString = factorsString;
        }

        public int Id { get; private set; }

        public int Retry { get; private set; }

        public string FactorsString { get; private set; }

        /// <summary>
        /// The factors of FactorsString ("1;2;3") as numbers, in order.
        /// </summary>
        public int[] Factors
        {
            get { return System.Array.ConvertAll(FactorsString.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries), int.Parse); }
        }
    }
}
