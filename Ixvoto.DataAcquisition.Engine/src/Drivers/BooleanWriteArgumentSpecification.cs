/*
 * Specifies a command argument whose values are booleans: its empty value and its reported value
 * type are both fixed to boolean.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A command argument holding a boolean.
    /// </summary>
    [Serializable]
    [ArchiveType(24110)]
    public class BooleanWriteArgumentSpecification : WriteArgumentSpecification
    {
        public BooleanWriteArgumentSpecification()
            : base()
        {
        }

        /// <summary>
        /// Each call returns a new value, so callers can fill it without affecting one another.
        /// </summary>
        public override DataValue GetEmptyDataValue()
        {
            return new BooleanDataValue();
        }

        [XmlIgnore]
        public override DataValueType ValueType
        {
            // Constant for this class and not stored, which is why it is excluded from XML.
            get { return DataValueType.Boolean; }
        }
    }
}
