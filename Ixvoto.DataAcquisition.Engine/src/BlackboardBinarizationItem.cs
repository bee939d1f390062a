/*
 * Pairs a resource coordinate with its data value for exchange on the blackboard, archived as type
 * 9005 with two numbered properties. The coordinates are archived through a proxy that wraps the
 * field on get and unwraps it on set. The data value is archived directly.
 */
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Proxies;

using System;
using System.Xml.Serialization;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// class representing a couple coordinates/value end to be exchange in the blackboard
    /// </summary>
    [Serializable]
    [ArchiveType(9005u)]
    public class BlackboardBinarizationItem
    {
        private const uint RESOURCE_COORDINATES_PROXY_PID = 1;
        private const uint RESOURCE_DATA_VALUE_PID = 2;
        /// <summary>
        /// coordinates values
        /// </summary>
        private ResourceCoordinates _resourceCoordinates;
        /// <summary>
        /// the value related to the coordinate
        /// </summary>
        private ResourceDataValue _resourceDataValue;

        public BlackboardBinarizationItem()
        {
        }

        public BlackboardBinarizationItem(ResourceCoordinates resourceCoordinates, ResourceDataValue resourceDataValue)
        {
            this._resourceCoordinates = resourceCoordinates;
            this._resourceDataValue = resourceDataValue;
        }

        /// <summary>
        /// Hidden from XmlSerializer and read-only, so the coordinates are set only by the
        /// constructor or the proxy property.
        /// </summary>
        [XmlIgnore]
        public ResourceCoordinates ResourceCoordinates
        {
            get { return this._resourceCoordinates; }
        }

        /// <summary>
        /// Every get builds a new proxy. The setter dereferences value, so assigning a null proxy
        /// throws NullReferenceException.
        /// </summary>
        [ArchiveProperty(RESOURCE_COORDINATES_PROXY_PID)]
        public ResourceCoordinatesProxy ResourceCooridnatesProxy
        {
            get { return new ResourceCoordinatesProxy(this._resourceCoordinates); }
            set { this._resourceCoordinates = value.ResourceCoordinates; }
        }

        [ArchiveProperty(RESOURCE_DATA_VALUE_PID)]
        public ResourceDataValue ResourceDataValue
        {
            get { return this._resourceDataValue; }
            set { this._resourceDataValue = value; }
        }
    }
}
