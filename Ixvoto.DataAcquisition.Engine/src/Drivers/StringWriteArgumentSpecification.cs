using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// This class marks write arguments as strings, which are not allowed
	/// as program arguments: any attempt to get their value or type throws.
	/// </summary>
    [Serializable]
    [ArchiveType(24130)]
    public class StringWriteArgumentSpecification : WriteArgumentSpecification
    {
        public StringWriteArgumentSpecification()
            : base()
        {
        }

        #region METHOD SPECIALIZATIONS
        
        public override DataValue GetEmptyDataValue()
        {
            // Strings cannot be program arguments, so asking for an empty value throws.
            throw new Exception(Ixvoto.DataAcquisition.Engine.Resources.RES_PROGRAMS.STRING_ARGS_NOT_ALLOWED);
        }

        #endregion

        #region EXTRINSIC PROPERTY IMPLEMENTATIONS
        
        /// <summary>
        /// XmlIgnore keeps the serializer from reading the getter, which always throws.
        /// </summary>
        [XmlIgnore]
        public override DataValueType ValueType
        {
            get {
                throw new Exception(Ixvoto.DataAcquisition.Engine.Resources.RES_PROGRAMS.STRING_ARGS_NOT_ALLOWED);
            }
        }

        #endregion
    }
}
