/*
 * Describes a driver parameter with string values: its archived StringLength sets the size of the
 * StringDataValue that GetEmptyDataValue returns, whatever format fixer is passed, and ValueType
 * always reports String.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A parameter holding a text of a fixed length.
    /// </summary>
    [Serializable]
    [ArchiveType(21003)]
    public class StringParameterSpecification : ParameterSpecification, IStringLengthProperty
    {
        private const uint STRING_LENGTH_PID = 101;

        private int _stringLength;

        public StringParameterSpecification()
        {
        }

        [ArchiveProperty(STRING_LENGTH_PID)]
        public int StringLength
        {
            get { return _stringLength; }
            set { _stringLength = value; }
        }

        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            return new StringDataValue(StringLength);
        }

        /// <summary>
        /// Left out of XML serialization because the value follows from the class and has no
        /// setter.
        /// </summary>
        [XmlIgnore]
        public override Ixvoto.Constants.DataValueType ValueType
        {
            get { return Ixvoto.Constants.DataValueType.String; }
        }
    }
}
