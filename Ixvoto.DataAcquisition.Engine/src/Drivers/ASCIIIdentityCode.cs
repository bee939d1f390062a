using System;
using System.Text;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// An identity code the device sends as ASCII decimal digits.
    /// </summary>
    [ArchiveType(20202)]
    [Serializable]
    public class ASCIIIdentityCode : IdentityCode
    {
        public ASCIIIdentityCode()
        {
        }

        public ASCIIIdentityCode(byte[] valueBytes, IdentityCodeClass identityCodeClass)
            : base(valueBytes, identityCodeClass)
        {
        }

        public ASCIIIdentityCode(UInt32 value, IdentityCodeClass identityCodeClass)
            : base(value, identityCodeClass)
        {
        }

        /// <summary>
        /// Null when the bytes are not all digits.
        /// </summary>
        public override UInt32? AsUInt32
        {
            get
            {
                return ByteConversions.ToInt32FromASCIIBytes(AsBytes);
            }
            set
            {
                AsBytes = Encoding.ASCII.GetBytes(value.Value.ToString());
            }
        }
    }
}
