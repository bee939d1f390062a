using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Base class for all classes whose concrete instances are used to build
    /// (and validate) custom protocol commands.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CpbAddress))]
    [XmlInclude(typeof(CpbCrcCore))]
    [XmlInclude(typeof(CpbFixedByte))]
    [XmlInclude(typeof(CpbLengthMicronet))]
    [XmlInclude(typeof(CpbIgnoreByte))]
    [XmlInclude(typeof(CpbDataExtraction))]
    [XmlInclude(typeof(CpbIgnoreSize))]
    [ArchiveType(16100u)]
    public abstract class CustomPatternBrick : IEquatable<CustomPatternBrick>
    {
        /// <summary>
        /// Create a deep copy of this instance.
        /// </summary>
        /// <returns>A new instance with the same values as this one.</returns>
        public abstract CustomPatternBrick Clone();

        /// <summary>
        /// If the data to append is known, this will be invoked.
        /// </summary>
        /// <param name="underConstructionStream"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public abstract bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args);

        /// <summary>
        /// If the data to check is known, this will be invoked.
        /// </summary>
        /// <param name="underEvaluationStream"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public abstract bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args);

        /// <summary>
        /// length of the pattern brick in the command string.
        /// </summary>
        [XmlIgnore]
        public abstract int? BrickLength { get; }

        /// <summary>
        /// type of the pattern brick.
        /// </summary>
        [XmlIgnore]
        public abstract BrickType BrickType { get;}

        /// <summary>
        /// Called only after Equals has made sure both objects have the same runtime type, so a
        /// direct cast of other is valid.
        /// </summary>
        protected abstract bool SpecializedEquals(CustomPatternBrick other);

        /// <summary>
        /// A null other throws at GetType. Equal bricks need the same concrete type plus matching
        /// specialised state.
        /// </summary>
        public bool Equals(CustomPatternBrick other)
        {
            if (GetType() != other.GetType())
            {
                return false;
            }
            return SpecializedEquals(other);
        }
}
}
