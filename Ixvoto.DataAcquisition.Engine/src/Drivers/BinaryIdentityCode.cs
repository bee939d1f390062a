/*
 * Identity code whose numeric value is read from and written to its byte array as a big-endian
 * 32-bit unsigned integer, so the base class's equality, hash code and text form all go through
 * this numeric view.
 */
using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [ArchiveType(20203)]
    [Serializable]
    public class BinaryIdentityCode : IdentityCode
    {
        public BinaryIdentityCode()
        {
        }

        public BinaryIdentityCode(byte[] valueBytes, IdentityCodeClass identityCodeClass)
            : base(valueBytes, identityCodeClass)
        {
        }

        public BinaryIdentityCode(UInt32 value, IdentityCodeClass identityCodeClass)
            : base(value, identityCodeClass)
        {
        }

        public override UInt32? AsUInt32
        {
            get
            {
                return ByteConversions.ToUInt32(AsBytes, Endianness.Big);
            }
            set
            {
                // A null assignment throws because Value is read without a check; the bytes go
                // through the base AsBytes setter, which also recomputes the hash code from this
                // getter.
                AsBytes = ByteConversions.FromUInt32(value.Value, Endianness.Big);
            }
        }
    }
}
