using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// This class allows resources to be marked as strings. The protocol provides
	/// the StringLength, which is the only thing we need to create a StringValue.
	/// </summary>
    [Serializable]
    [ArchiveType(22003)]
    public class StringResourceSpecification : ResourceSpecification, IStringLengthProperty
	{
        #region CONSTANTS
        private const UInt32 STRING_LENGTH_PID = 101;
        #endregion
        #region FIELDS
        protected Int32 _stringLength;
        #endregion
        #region CONSTRUCTORS

        /// <summary>
        /// You need this
        /// </summary>
        public StringResourceSpecification()
            : base()
        {
        }

        #endregion
        #region METHOD SPECIALIZATIONS
        
        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            // The empty value takes its size from StringLength, so that must be set first;
            // formatFixer is ignored.
            return new StringDataValue(StringLength);
        }

        #endregion
        #region EXTRINSIC PROPERTY IMPLEMENTATIONS
        
        /// <summary>
        /// The archive id 101 ties the stored length to this property; changing it breaks reading
        /// older archives.
        /// </summary>
        [ArchiveProperty(StringResourceSpecification.STRING_LENGTH_PID)]
        public Int32 StringLength
        {
            get { return _stringLength; }
            set { _stringLength = value; }
        }
        #endregion

        #region VALUE CONDITIONING

        protected override DataValue ValueConditionCast(DataValue value)
        {
            // Values of any other type are rejected with null instead of being converted.
            if (value is StringDataValue)
			{
                return value;
			}
			else
			{
				return null;
			}
        }

        #endregion
    }
}
