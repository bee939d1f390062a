using System;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>This class models the equipments names. The names can either be based on text
    /// (ASCII) or be based on numbers.</summary>
    /// <remarks>Suitable for binarization.</remarks>
    [ArchiveType(20200)]
    [ArchiveType(20252, typeof(IdentityCode[]))]
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ASCIIIdentityCode))]
    [System.Xml.Serialization.XmlInclude(typeof(BinaryIdentityCode))]
    public abstract class IdentityCode : IEquatable<IdentityCode>
    {
        /// <summary>Local Property ID for CodificationProperty.AsBytes.</summary>
        /// <remarks>Used only by the Binarization mechanism.</remarks>
        private const uint AS_BYTES_PID = 1;
        /// <summary>Local Property ID for CodificationProperty.IdentityCodifType.</summary>
        /// <remarks>Used only by the Binarization mechanism.</remarks>
        private const uint IDENTITY_CODE_CLASS_PID = 2;
        /// <summary>
        /// Names the factory in the log message emitted when the requested type is not an
        /// IdentityCode.
        /// </summary>
        private const string FACTORY_FUNCTION_NAME = "IdentityCode.GetNewIdentityCode";

        private byte[] _valueBytes;
        private IdentityCodeClass _identityCodeClass;
        /// <summary>A very fast HashCode because IdentityCodes are used in look up tables.</summary>
        private int _fastAsh;

        public abstract UInt32? AsUInt32
        {
            get;
            set;
        }

        public IdentityCode()
        {
        }

        public IdentityCode(byte[] valueBytes, IdentityCodeClass identityCodeClass)
        {
            IdentityCodeClass = identityCodeClass;
            ValueBytes = valueBytes;
        }

        public IdentityCode(UInt32 value, IdentityCodeClass identityCodeClass)
        {
            IdentityCodeClass = identityCodeClass;
            AsUInt32 = value;
        }

        #region IEquatable<IdentityCode> Members

        /// <summary>
        /// When both sides have a numeric form, only the numbers are compared; otherwise raw bytes
        /// are. A null other throws.
        /// </summary>
        public bool Equals(IdentityCode other)
        {
            Byte[] other_bytes = other.AsBytes;
            UInt32? this_as_uint32 = AsUInt32;
            UInt32? other_as_uint32 = other.AsUInt32;

            if (this_as_uint32.HasValue && other_as_uint32.HasValue)
                return this_as_uint32.Value == other_as_uint32.Value;

            return ByteConversions.Compare(other_bytes, ValueBytes);
        }

        /// <summary>
        /// Returns the cached numeric value so lookups cost nothing; it is refreshed only when
        /// AsBytes is set, so equal codes must keep matching numeric values.
        /// </summary>
        public override int GetHashCode()
        {
            return _fastAsh;
        }

        #endregion

        public override string ToString()
        {
            UInt32? c = AsUInt32;
            if (c.HasValue)
            {
                return c.Value.ToString();
            }
            else
            {
                return base.ToString();
            }
        }

        #region Factory

        /// <summary>Build a specific IdentityCode using the information given.</summary>
        /// <param name="identityCodeType">The type of the IdentityCode to build.</param>
        /// <param name="valueBytes">The bytes value of the IdentityCode.</param>
        public static IdentityCode GetNewIdentityCode(Type identityCodeType, byte[] valueBytes, IdentityCodeClass identityCodeClass)
        {
            // The instance is built through the binarization type registry, so identityCodeType
            // must carry an archive type id and a parameterless constructor.
            uint type_id = BinarizationOfflineReflection.GetTypeId(identityCodeType);
            object object_identity = null;
            IdentityCode identity = null;

            if (BinarizationOfflineReflection.InvokeConstructor(type_id, new Int32[0], out object_identity))
            {
                identity = object_identity as IdentityCode;
            }

            // Returns null after logging rather than throwing, so callers must check the result.
            if (identity == null)
            {
                EngineLog.AddMessage(EngineLogClass._X_QUESTION,
                    EngineLogStrings.ItemOfTheWrongType(
                        typeof(IdentityCode), identityCodeType, FACTORY_FUNCTION_NAME));
                return null;
            }
            // The class is set before the bytes because setting AsBytes reads AsUInt32 to refresh
            // the hash.
            identity.IdentityCodeClass = identityCodeClass;
            identity.AsBytes = valueBytes;
            return identity;
        }
        #endregion

        #region CodificationProperty (for the serialization)

        /// <summary>Contain the value of an the properties of the current instance.</summary>
        [ArchiveProperty(1)]
        public Byte[] AsBytes
        {
            get { return _valueBytes; }
            set
            {
                // Every assignment recomputes the hash; codes without a numeric form all hash to
                // 0.
                _valueBytes = value;
                UInt32? ui32 = AsUInt32;
                if (!ui32.HasValue)
                {
                    _fastAsh = 0;
                }
                else
                {
                    _fastAsh = (int)ui32.Value;
                }
            }
        }


        /// <summary>How to interpret this Identity code when human reads it.</summary>
        [ArchiveProperty(2)]
        public IdentityCodeClass IdentityCodeClass
        {
            get
            {
                return _identityCodeClass;
            }
            set
            {
                _identityCodeClass = value;
            }
        }
        
        /// <summary>Codification of the CodificationProperty.Value</summary>
        /// <remarks>Not suitable for binarization.</remarks>
        private Byte[] ValueBytes
        {
            get
            {
                return AsBytes;
            }
            set
            {
                // The first assignment adopts the given array; later ones copy into the existing
                // array through Fill, which logs when the copy fails.
                if (AsBytes == null)
                {
                    AsBytes = value;
                }
                if (!ByteConversions.Fill(AsBytes, value))
                {
                    EngineLog.AddMessage(EngineLogClass._X_QUESTION, GetType().ToString(), Strings.STRING_FILL_FAIL);
                }
            }
        }

        #endregion

    }
}
