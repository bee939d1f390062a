using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Implements a MAC address.
    /// </summary>
    public class MACAddress: IEquatable<MACAddress>
    {
        /// <summary>
        /// After construction the array is never null. Its length equals addressLength, which does
        /// not have to be MAC_LENGTH.
        /// </summary>
        private byte[] _bytes;
        private const int MAC_LENGTH = 6;
        private const string NOT_INTIALIZED = "NOT INITIALIZED";

        /// <summary>
        /// Default contructor - initilaizes a MAC address, given the
        /// bytes of the MAC.
        /// </summary>
        /// <param name="bytes">The first addressLength bytes of this array will
        /// be used as the logical address.</param>
        /// <param name="addressLength">The length of the logical address. Typically,
        /// all bytes are used, but for some devices, this is not the case.</param>
        public MACAddress(byte[] bytes, int addressLength)
        {
            // A null or too short source still leaves an all-zero address of the requested length,
            // and that address compares equal to other zeroed addresses of the same length.
            _bytes = new byte[addressLength];
            // A negative addressLength throws at the allocation above, before this check runs.
            if(bytes == null || bytes.Length < addressLength)
                return;
            Array.Copy(bytes, _bytes, addressLength);
        }

        #region IEquatable<MACAddress> Members

        /// <summary>
        /// Method for comparing two MAC addresses for equality.
        /// Compares the bytes of the two addresses for same values.
        /// </summary>
        /// <param name="other">Other MAC address.</param>
        /// <returns>Returns true if the bytes are all the same,
        /// false otherwabse</returns>
        public bool Equals(MACAddress other)
        {
            // An instance is never equal to null. After construction Bytes is never null, so the
            // Bytes checks only matter for derived states.
            if (other == null || Bytes == null || other.Bytes == null)
                return false;

            // Addresses of different lengths are never equal, even when one is a prefix of the
            // other.
            if (Bytes.Length != other.Bytes.Length)
                return false;

            // This compares byte by byte. GetHashCode is not overridden, so hash-based collections
            // will not treat equal addresses as the same key.
            for (int i = 0; i < Bytes.Length; i++)
                if (Bytes[i] != other.Bytes[i])
                    return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Returns the MAC address in hexadecimal notation
        /// separated by colon.
        /// Example "0A:F6:A0:CD:3E:98"
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A zero-length address prints as the not-initialised text instead of an empty string.
            if (Bytes == null || Bytes.Length < 1)
                return NOT_INTIALIZED;

            // Each byte is written as two uppercase hex digits joined by colons. For example,
            // bytes 10 and 246 give "0A:F6".
            string address = string.Format("{0:X2}", Bytes[0]);
            for (int i = 1; i < Bytes.Length; i++)
                address += string.Format(":{0:X2}", Bytes[i]);

            return address;
        }

        /// <summary>
        /// Gets the raw bytes of the address.
        /// </summary>
        public byte[] Bytes
        {
            get { return _bytes; }
        }
    }
}
