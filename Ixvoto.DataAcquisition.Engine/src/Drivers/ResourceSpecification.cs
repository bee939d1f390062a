/*
 * Describes one resource of a device for a driver: its identity and presentation properties, and
 * how its value is obtained. ExtractValue checks the error condition first. It then uses the
 * evaluation condition when one is set, passing the result through the subclass's
 * ValueConditionCast. Otherwise it reads raw bytes at ValueAccessCoordinates from the workspace's
 * memory map and copies them into an empty value built by the subclass's GetEmptyDataValue.
 * AddResourceAddresses gathers the memory addresses that those same three sources read.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// How a driver finds one resource of a device: where its value lies, or the condition that
    /// computes it, and how it is presented.
    /// </summary>
    [Serializable]
    [ArchiveType(22000)]
    [ArchiveType(22010, typeof(SerializableDictionary<uint, ResourceSpecification>))]
    [XmlInclude(typeof(NumericResourceSpecification))]
    [XmlInclude(typeof(StringResourceSpecification))]
    public abstract class ResourceSpecification : SpecificationCore, IDataModelCommonProperties, ICompilable, ITranslatableSpecification,
        ITraceableSpecification, IValueAccessCoordinatesProperty, IValueLookup, IExistenceCondition, IToolCompatible
    {
        #region PIDs
        /// <summary>
        /// Identifiers passed to the ArchiveProperty attributes on the accessors below, one for
        /// each archived property.
        /// </summary>
        private const uint ID_PID = 1;
        private const uint LABEL_PID = 2;
        private const uint NUMBER_PID = 3;
        private const uint CATEGORY_PID = 4;
        private const uint RESOURCE_TYPE_PID = 5;
        private const uint VALUE_ACCESS_COORDINATES_PID = 6;
        private const uint VALUE_EVALUATION_CONDITION_PID = 7;
        private const uint ERROR_CONDITION_PID = 8;
        private const uint MEASUREMENT_UNIT_CONDITION_PID = 9;
        private const uint EXISTENCE_CONDITION_PID = 10;
        private const uint COMPATIBLE_WITH_PID = 11;
        private const uint RESOURCE_ID_PID = 12;
        private const uint DESCRIPTION_PID = 13;
        private const uint VALUE_LOOKUP_PID = 14;
        #endregion

        protected ResourceSpecification()
        {
        }

        #region Accessors
        [ArchiveProperty(ID_PID)]
        public uint Id { get; set; }

        [ArchiveProperty(LABEL_PID)]
        public string Label { get; set; }

        [ArchiveProperty(NUMBER_PID)]
        public ushort Number { get; set; }

        [ArchiveProperty(CATEGORY_PID)]
        public ResourceCategory Category { get; set; }

        [ArchiveProperty(RESOURCE_TYPE_PID)]
        public ResourceType ResourceType { get; set; }

        [ArchiveProperty(VALUE_ACCESS_COORDINATES_PID)]
        public AccessCoordinates ValueAccessCoordinates { get; set; }

        /// <summary>
        /// When set, the value is this condition's result instead of the data at
        /// ValueAccessCoordinates.
        /// </summary>
        [ArchiveProperty(VALUE_EVALUATION_CONDITION_PID)]
        public ECondition ValueEvaluationCondition { get; set; }

        /// <summary>
        /// When set and true, the resource has no valid value.
        /// </summary>
        [ArchiveProperty(ERROR_CONDITION_PID)]
        public ECondition ErrorCondition { get; set; }

        [ArchiveProperty(MEASUREMENT_UNIT_CONDITION_PID)]
        public ECondition MeasurementUnitCondition { get; set; }

        [ArchiveProperty(EXISTENCE_CONDITION_PID)]
        public ECondition ExistenceCondition { get; set; }

        [ArchiveProperty(COMPATIBLE_WITH_PID)]
        public Tool CompatibleWith { get; set; }

        [ArchiveProperty(RESOURCE_ID_PID)]
        public Proxies.ResourceIdProxy ResourceId { get; set; }

        [ArchiveProperty(DESCRIPTION_PID)]
        public DictionaryEntry Description { get; set; }

        [ArchiveProperty(VALUE_LOOKUP_PID)]
        public SerializableDictionary<DataValue, DictionaryEntry> ValueLookup { get; set; }
        #endregion

        #region Value extraction
        /// <summary>
        /// The resource's value in the workspace's memory map; null when it can't be had.
        /// </summary>
        public DataValue ExtractValue(EWorkspace workspace, ResourceDataModel resource)
        {
            // The error condition is checked before anything else. A resource in error yields null
            // even when its value could be computed or read.
            if (ErrorCondition != null)
            {
                bool? error = ErrorCondition.SolveAsBoolean(workspace);
                // A condition that can't be solved (null) counts as an error, just like true; only
                // a definite false lets extraction continue.
                if (!error.HasValue || error.Value)
                {
                    return null;
                }
            }
            // The evaluation condition takes precedence: when it is set, the access coordinates
            // are not read on this path.
            if (ValueEvaluationCondition != null)
            {
                DataValue solved = ValueEvaluationCondition.Solve(workspace);
                // A solved value of the wrong kind comes back from the subclass's cast as null.
                return solved == null ? null : ValueConditionCast(solved);
            }
            if (ValueAccessCoordinates == null)
            {
                return null;
            }
            // A null from the coordinates means the bytes aren't available in the memory map, and
            // the resource has no value.
            byte[] data = ValueAccessCoordinates.ExtractValue(workspace.MemoryMap);
            if (data == null)
            {
                return null;
            }
            // The resource is dereferenced only here, so it must be non-null whenever the value
            // comes from the coordinates. Its decimal position shapes the subclass's empty value.
            DataValue value = GetEmptyDataValue(resource.DecimalPosition);
            // Array.Clone makes a shallow copy, so the value gets its own array rather than the
            // one returned by the coordinates.
            value.RawBytes = (byte[])data.Clone();
            return value;
        }

        /// <summary>
        /// The value of the evaluation condition, when it is of this resource's kind; null otherwise.
        /// </summary>
        protected abstract DataValue ValueConditionCast(DataValue value);

        /// <summary>
        /// Adds the addresses the resource's value and conditions read.
        /// </summary>
        public virtual void AddResourceAddresses(MemoryAddressCollection addresses)
        {
            // Only the coordinates, the evaluation condition and the error condition add
            // addresses; each one is skipped when it is null.
            if (ValueAccessCoordinates != null)
            {
                ValueAccessCoordinates.AddAddresses(addresses);
            }
            if (ValueEvaluationCondition != null)
            {
                ValueEvaluationCondition.AddAddresses(addresses);
            }
            if (ErrorCondition != null)
            {
                ErrorCondition.AddAddresses(addresses);
            }
        }
        #endregion

        #region Interface ICompilable, IDictionaryLinked
        [XmlIgnore]
        public string KeyForStorage
        {
            // The storage key is the decimal text of Id, so two specifications with the same Id
            // get the same key.
            get { return Id.ToString(); }
        }

        [XmlIgnore]
        public bool SkipDictionaryLinking
        {
            // Always false: this specification always takes part in dictionary linking.
            get { return false; }
        }
        #endregion
    }
}
