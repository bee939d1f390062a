/*
 * Stands in as a resource object for the driver generator, exposing a resource id, description
 * entry, numeric id and label as plain settable properties with no behaviour of their own.
 */
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public class DummyResource : IDataModelCommonProperties, IDictionaryLinked, ITraceableSpecification, ITranslatableSpecification
    {
        public DummyResource()
        {
        }

        #region IDataModelCommonProperties
        public ResourceIdProxy ResourceId { get; set; }
        #endregion 

        #region ITranslatableSpecification Members
        /// <summary>
        /// Always true, so code that checks this flag skips dictionary linking for this object.
        /// </summary>
        public bool SkipDictionaryLinking
        {
            get { return true; }
        }

        public DictionaryEntry Description { get; set; }

        #endregion

        #region IDictionaryLinked Members

        public uint Id { get; set; }
        public string Label { get; set; }

        #endregion
    }
}
