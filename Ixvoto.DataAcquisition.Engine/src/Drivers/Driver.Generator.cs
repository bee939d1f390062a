using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// What the driver generator (017) builds a driver through: the collections of the bodies, made
    /// when first asked for, the adding of one specification, and the XML form of the whole driver.
    /// </summary>
    public partial class Driver
    {
        #region Collections
        [XmlIgnore]
        public SerializableDictionary<uint, ParameterSpecification> Parameters
        {
            get
            {
                if (ParametersBody == null) ParametersBody = new ParametersBody();
                return ParametersBody.Parameters;
            }
        }

        [XmlIgnore]
        public SerializableDictionary<uint, ResourceSpecification> Resources
        {
            get { return GetAutoAcquisitionBody().Resources; }
        }

        [XmlIgnore]
        public SerializableDictionary<uint, NetCommandSpecification> NetCommands
        {
            get { return GetAutoAcquisitionBody().NetCommands; }
        }

        [XmlIgnore]
        public SerializableDictionary<string, WriteSpecification> WriteOperations
        {
            get { return GetAutoAcquisitionBody().WriteOperations; }
        }

        [XmlIgnore]
        public List<RVDItemSpecification> RVDItems
        {
            get
            {
                if (RVDBody == null) RVDBody = new RVDBody();
                return RVDBody.Items;
            }
        }
        #endregion

        /// <summary>
        /// Adds the specification to the collection of its kind; false when that collection already
        /// holds its key, or when it is of no kind a driver holds. String-keyed collections take the
        /// specification's own id.
        /// </summary>
        public bool AddSpecification<T>(uint id, T specification)
        {
            object item = specification;
            if (item is ParameterSpecification) return Add(Parameters, id, (ParameterSpecification)item);
            if (item is ResourceSpecification) return Add(Resources, id, (ResourceSpecification)item);
            if (item is NetCommandSpecification) return Add(NetCommands, id, (NetCommandSpecification)item);
            if (item is WriteSpecification) return Add(WriteOperations, ((WriteSpecification)item).Id, (WriteSpecification)item);
            if (item is WriteArgumentSpecification)
                return Add(GetAutoAcquisitionBody().WriteArguments, ((WriteArgumentSpecification)item).Id, (WriteArgumentSpecification)item);
            if (item is RVDItemSpecification)
            {
                RVDItems.Add((RVDItemSpecification)item);
                return true;
            }
            return false;
        }

        #region XML form
        /// <summary>
        /// Writes the driver as XML; false when it can't be serialized or written.
        /// </summary>
        public bool SaveXml(string fileName)
        {
            try
            {
                File.WriteAllText(fileName, XmlHelper.Serialize<Driver>(this));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a driver written by SaveXml; null when it can't be read.
        /// </summary>
        public static Driver LoadXml(string fileName)
        {
            try
            {
                return XmlHelper.Deserialize<Driver>(File.ReadAllText(fileName));
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        private AutoAcquisitionBody GetAutoAcquisitionBody()
        {
            if (AutoAcquisitionBody == null) AutoAcquisitionBody = new AutoAcquisitionBody();
            return AutoAcquisitionBody;
        }

        private static bool Add<K, V>(SerializableDictionary<K, V> collection, K key, V value)
        {
            if (key == null || collection.ContainsKey(key)) return false;
            collection.Add(key, value);
            return true;
        }
    }
}
