using System;
using System.Xml.Serialization;

using Ixvoto.DataAcquisition.Engine.Operations;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>A basic tool for a specification, usefull for context agnostic operation.</summary>
    [Serializable]
    [ArchiveType(20999U)]
    [XmlInclude(typeof(ParameterSpecification))]
    [XmlInclude(typeof(ResourceSpecification))]
    public abstract class SpecificationCore
    {
        /// <summary>Instantiates a new instance of the SpecificationCore class.</summary>
        protected SpecificationCore()
        {
        }

        /// <summary>Retrieves an empty DataValue fro the specified specification.</summary>
        /// <param name="formatFixer">A formatting eventual instruction.</param>
        /// <returns>An empty DataValue.</returns>
        public abstract DataValue GetEmptyDataValue(sbyte? formatFixer);
    }
}
