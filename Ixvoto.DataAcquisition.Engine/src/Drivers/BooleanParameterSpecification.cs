/*
 * Specifies a parameter whose values are booleans: its empty value and its reported value type are
 * both fixed to boolean.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A parameter holding a boolean.
    /// </summary>
    [Serializable]
    [ArchiveType(21001)]
    public class BooleanParameterSpecification : ParameterSpecification
    {
        public BooleanParameterSpecification()
        {
        }

        /// <summary>
        /// The format fixer is ignored, and every call returns a new boolean value.
        /// </summary>
        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            return new BooleanDataValue();
        }

        /// <summary>
        /// Derived from the class rather than stored, so it is left out of XML.
        /// </summary>
        [XmlIgnore]
        public override Ixvoto.Constants.DataValueType ValueType
        {
            get { return Ixvoto.Constants.DataValueType.Boolean; }
        }
    }
}
