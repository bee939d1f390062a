namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    /// <summary>
    /// One entry of a fixed lookup table: a key part and the value it maps to.
    /// </summary>
    /// <typeparam name="A">Type of the key part</typeparam>
    /// <typeparam name="B">Type of the mapped part</typeparam>
    public class MapItem<A, B>
    {
        private A m_aPart;
        private B m_bPart;

        public MapItem(A aPart, B bPart)
        {
            m_aPart = aPart;
            m_bPart = bPart;
        }

        /// <summary>
        /// The key part.
        /// </summary>
        public A APart
        {
            get { return m_aPart; }
        }

        /// <summary>
        /// The mapped part.
        /// </summary>
        public B BPart
        {
            get { return m_bPart; }
        }
    }
}
