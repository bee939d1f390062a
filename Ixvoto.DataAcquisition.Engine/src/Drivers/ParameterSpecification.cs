/*
 * Abstract base for a device parameter description read from archives: it holds identity, label,
 * description, limits, per-model access classes and default values, a groups bit mask, and the
 * access coordinates that locate the value in device memory. GetParameter builds a
 * ParameterDataModel for one model code index, removing read or write rights by permission level
 * and picking groups from the mask. ExtractValue fills an empty value from the subclass's
 * GetEmptyDataValue with bytes read through the access coordinates. The constants are the archive
 * property ids bound to each accessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Base class for a parameter specification.
    /// </summary>
    [Serializable, ArchiveType(21000)]
    [XmlInclude(typeof(BooleanParameterSpecification))]
    [XmlInclude(typeof(NumericParameterSpecification))]
    [XmlInclude(typeof(StringParameterSpecification))]
    [ArchiveType(20302, typeof(SerializableDictionary<IdentityCode, DataValue>))]
    [ArchiveType(9202, typeof(SerializableDictionary<NumericDataValue, string>))]
    [ArchiveType(20301, typeof(SerializableDictionary<IdentityCode, int>))]
    [ArchiveType(21100, typeof(ParameterProperties))]
    public abstract class ParameterSpecification : SpecificationCore, IDataModelCommonProperties, ICompilable, IDictionaryLinked, ITranslatableSpecification, ITraceableSpecification, IValueAccessCoordinatesProperty, IValueLookup
    {
        #region V6 properties

        private const uint ID_PID = 1;
        private const uint LABEL_PID = 2;
        private const uint DESCRIPTION_KEY_PID = 3;
        private const uint DESCRIPTION_ADDITIONAL_INDEX_PID = 4;
        private const uint MEASUREMENT_UNIT_CONDITION = 7;
        private const uint PARAM_MANAGER_VISIBILITIES = 10;
        private const uint VALUE_ACCESS_COORDINATES = 11;
        private const uint PROPERTIES_PID = 16;
        private const uint DESCRIPTION_PID = 19;
        private const uint RESOURCE_ID_PID = 20;
        private const uint MEASUREMENT_UNIT_PREVIEW = 21;
        private const uint ACCESS_CLASSES_PID = 22;
        private const uint GROUPS_INDEXES_PID = 23;
        private const uint DEFAULT_VALUES_AS_ARRAY_PID = 24;

        private const uint VALUE_LOOKUP_PID = 25;
        private const uint HIGHER_LIMIT_REFERENCE_PID = 101;
        private const uint HIGHER_LIMIT_PID = 102;
        private const uint LOWER_LIMIT_REFERENCE_PID = 103;
        private const uint LOWER_LIMIT_PID = 104;

        private uint _id;
        private string _label;
        private DictionaryEntry _description;
        private Proxies.ResourceIdProxy _resourceId;
        private ECondition _measurementUnitCondition;
        private string[] _measurementUnitPreview;
        /// <summary>
        /// Each limit can be given as a value or as the id of another parameter; both forms are
        /// archived, but GetParameter copies only the values.
        /// </summary>
        private uint? _higherLimitReference;
        private DataValue _higherLimit;
        private uint? _lowerLimitReference;
        private DataValue _lowerLimit;
        private int[] _accessClasses;
        private UInt64 _groupsMask;
        private DataValue[] _defaultValues;
        private bool[] _paramManagerVisibilities;
        /// <summary>
        /// Read by ExtractValue, AddAddresses and the numeric GetEmptyDataValue to locate and size
        /// the value in memory.
        /// </summary>
        private AccessCoordinates _valueAccessCoordinates;
        private SerializableDictionary<DataValue, DictionaryEntry> _valueLookup;
        private ParameterProperties _properties;

        #endregion

        /// <summary>
        /// Arrays start empty rather than null, so GetParameter returns null for every index until
        /// AccessClasses is filled; new specifications are readable and writable.
        /// </summary>
        public ParameterSpecification()
        {
            _accessClasses = new int[] { };
            _defaultValues = new DataValue[] { };
            _paramManagerVisibilities = new bool[] { };
            _properties = ParameterProperties.Readable | ParameterProperties.Writable;
        }

        /// <summary>
        /// Creates the parameter data model of a device from this specification.
        /// </summary>
        /// <param name="device">The device owning the parameter.</param>
        /// <param name="readingPermission">The permission level used to grant reading.</param>
        /// <param name="writingPermission">The permission level used to grant writing.</param>
        /// <param name="modelCodeIndex">The index of the model code to use.</param>
        /// <param name="availableGroups">The groups matching the bits of the groups mask.</param>
        /// <returns>The new parameter, or null when no access class is defined for the model code index.</returns>
        public ParameterDataModel GetParameter(Device device, int readingPermission, int writingPermission,
                                                      int modelCodeIndex, string[] availableGroups)
        {
            ParameterDataModel parameter = null;

            // Returns null unless an access class exists at modelCodeIndex, which must not be
            // negative; the class found sets the permission threshold below.
            if ((AccessClasses != null)
                && (modelCodeIndex < AccessClasses.Length))
            {
                // The model is created only after the index check, so callers must handle a null
                // result for indexes without an access class.
                parameter = new ParameterDataModel(device, this);

                // Initialize new parameter properties.
                parameter.Id = Id;
                // ResourceId must be set, as it is dereferenced without the null check that
                // Description gets.
                parameter.ResourceId = ResourceId.ResourceId;
                if (Description != null)
                {
                    parameter.Description = Description.ToTranslatableDescription();
                }
                parameter.Label = Label;
                int accessClassRequired = AccessClasses[modelCodeIndex];

                // By default, the parameter is invisible to the user.
                parameter.UserVisibility = UserVisibility.Hidden;

                // Eventually restrain the access to the parameter depending on the permission level set.
                parameter.Properties = Properties;
                // A right is cleared when the caller's permission exceeds the required class: with
                // class 3, permission 2 or 3 keeps it and permission 4 removes it.
                if (readingPermission > accessClassRequired)
                {
                    parameter.Properties &= ~ParameterProperties.Readable;
                }
                if (writingPermission > accessClassRequired)
                {
                    parameter.Properties &= ~ParameterProperties.Writable;
                }

                // Make the parameter visible to the user if it matches the requirement.
                ParameterProperties[] FLAGS_TO_ALLOW_USER_VISIBILITY = { ParameterProperties.Readable,
                                                                         ParameterProperties.Writable};

                // Visible if either right survived; the loop never sets Hidden, so the parameter
                // stays hidden only when both were cleared.
                foreach (ParameterProperties flag in FLAGS_TO_ALLOW_USER_VISIBILITY)
                {
                    if ((parameter.Properties & flag) == flag)
                    {
                        parameter.UserVisibility = UserVisibility.Visible;
                    }
                }

                // Limits and default are cleared first, so the model carries null for whatever the
                // specification leaves unset; limit references are not copied.
                parameter.HigherLimit = null;
                parameter.LowerLimit = null;
                parameter.DefaultValue = null;

                if (HigherLimit != null)
                {
                    // A higher limit value was specified in the device model.
                    parameter.HigherLimit = HigherLimit;
                }

                // Get the parameter lower limit.
                if (LowerLimit != null)
                {
                    parameter.LowerLimit = LowerLimit;
                }

                // Get the parameter default value.
                if ((DefaultValues != null)
                    && (modelCodeIndex < DefaultValues.Length))
                {
                    // Default values are per model code index, like access classes; a shorter
                    // array leaves the default null.
                    parameter.DefaultValue = DefaultValues[modelCodeIndex];
                }

                // List the groups in which the parameter is automatically added.
                parameter.ParameterGroups = new List<string>();
                // The type test also rules out null; with no groups the list stays empty.
                if (availableGroups is string[]
                    && availableGroups.Length > 0)
                {
                    // Bit i of GroupsMask selects availableGroups[i]: mask 5 (binary 101) with
                    // groups A, B, C adds A and C. After 64 shifts the mask is 0, so groups beyond
                    // the 64th are never added.
                    UInt64 mask = 1;
                    for (int index = 0; index < availableGroups.Length; index++)
                    {
                        if ((mask & GroupsMask) != 0)
                        {
                            parameter.ParameterGroups.Add(availableGroups[index]);
                        }
                        mask <<= 1;
                    }
                }

                if (MeasurementUnitPreview != null)
                {
                    // Copied into a new list so the model does not share the specification's
                    // array.
                    List<string> measurementUnitPreview = new List<string>();
                    foreach (string unit in MeasurementUnitPreview)
                    {
                        measurementUnitPreview.Add(unit);
                    }
                    parameter.MeasurementUnitPreview = measurementUnitPreview;
                }

            }
            return parameter;
        }

        /// <summary>
        /// Returns null when there are no access coordinates or they yield no bytes; otherwise an
        /// empty value of the subclass's type receives a copy of the bytes, so it never shares the
        /// array from the coordinates. parameter must not be null.
        /// </summary>
        public DataValue ExtractValue(MemoryMap memoryMap, ParameterDataModel parameter)
        {
            if (ValueAccessCoordinates is null)
            {
                return null;
            }

            // The parameter's decimal position is passed as format fixer; for a numeric
            // specification a non-null one overrides the multiplicator condition.
            DataValue value = GetEmptyDataValue(parameter.DecimalPosition);
            
            byte[] dataValue = ValueAccessCoordinates.ExtractValue(memoryMap);

            if (dataValue is null)
            {
                value = null;
            }
            else
            {
                byte[] bytes = new byte[dataValue.Length];
                Array.Copy(dataValue, bytes, dataValue.Length);
                value.RawBytes = bytes;
            }

            
            return value;
        }

        /// <summary>
        /// Re-declared abstract so every concrete subclass must supply the empty value that
        /// ExtractValue fills.
        /// </summary>
        public abstract override DataValue GetEmptyDataValue(sbyte? formatFixer);
        
        /// <summary>
        /// Needs ValueAccessCoordinates set; unlike ExtractValue it does not check for null.
        /// Subclasses may add more addresses.
        /// </summary>
        public virtual void AddAddresses(MemoryAddressCollection addresses)
        {
            ValueAccessCoordinates.AddAddresses(addresses);
        }

        /// <summary>
        /// Lower reference first, then higher, skipping unset ones: only a higher reference of 12
        /// gives [12], both unset give an empty list.
        /// </summary>
        public List<uint> GetReferencedParametersID() {
            List<uint> ids = new List<uint>();
            uint?[] indexes = { _lowerLimitReference, _higherLimitReference };
            for (var index = 0; index < indexes.Length; index++)
            {
                if (indexes[index].HasValue) { ids.Add(indexes[index].Value); }
            }
            return ids;
        }

        /// <summary>
        /// Each subclass reports its own value type; NumericParameterSpecification returns the
        /// numeric type.
        /// </summary>
        [XmlIgnore]
        public abstract Ixvoto.Constants.DataValueType ValueType
        {
            get;
        }

        /// <summary>
        /// The Set methods only forward to the matching properties.
        /// </summary>
        public void SetHigherLimitReference(uint? value)
        {
            HigherLimitReference = value;
        }

        public void SetHigherLimit(DataValue value)
        {
            HigherLimit = value;
        }

        public void SetLowerLimitReference(uint? value)
        {
            LowerLimitReference = value;
        }

        public void SetLowerLimit(DataValue value)
        {
            LowerLimit = value;
        }

        #region Accessors

        [ArchiveProperty(ID_PID)]
        public uint Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [ArchiveProperty(LABEL_PID)]
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        [ArchiveProperty(DESCRIPTION_PID)]
        public DictionaryEntry Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        [ArchiveProperty(RESOURCE_ID_PID)]
        public Proxies.ResourceIdProxy ResourceId
        {
            get
            {
                return _resourceId;
            }
            set
            {
                _resourceId = value;
            }
        }

        [ArchiveProperty(MEASUREMENT_UNIT_CONDITION)]
        public ECondition MeasurementUnitConditionz
        {
            get
            {
                return _measurementUnitCondition;
            }
            set
            {
                _measurementUnitCondition = value;
            }
        }

        [ArchiveProperty(MEASUREMENT_UNIT_PREVIEW)]
        public string[] MeasurementUnitPreview
        {
            get
            {
                return _measurementUnitPreview;
            }
            set
            {
                _measurementUnitPreview = value;
            }
        }

        /// <summary>
        /// One required access class per model code index; its length bounds which indexes
        /// GetParameter accepts, and a lower class removes rights from more permission levels since
        /// any permission above it loses them.
        /// </summary>
        [ArchiveProperty(ACCESS_CLASSES_PID)]
        public int[] AccessClasses
        {
            get
            {
                return _accessClasses;
            }
            set
            {
                _accessClasses = value;
            }
        }

        /// <summary>
        /// Bit i selects the i-th available group in GetParameter.
        /// </summary>
        [ArchiveProperty(GROUPS_INDEXES_PID)]
        public UInt64 GroupsMask
        {
            get
            {
                return _groupsMask;
            }
            set
            {
                _groupsMask = value;
            }
        }

        /// <summary>
        /// Unlike the other accessors it carries no ArchiveProperty id and is ignored by XML
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public bool[] ParamManagerVisibilities
        {
            get
            {
                return _paramManagerVisibilities;
            }
            set
            {
                _paramManagerVisibilities = value;
            }
        }

        [ArchiveProperty(VALUE_ACCESS_COORDINATES)]
        public AccessCoordinates ValueAccessCoordinates
        {
            get
            {
                return _valueAccessCoordinates;
            }
            set
            {
                _valueAccessCoordinates = value;
            }
        }

        /// <summary>
        /// Reported by GetReferencedParametersID with LowerLimitReference; GetParameter copies only
        /// the limit values, not these references.
        /// </summary>
        [ArchiveProperty(HIGHER_LIMIT_REFERENCE_PID)]
        public uint? HigherLimitReference {
            get {
                return _higherLimitReference;
            }
            set {
                _higherLimitReference = value;
            }
        }

        [ArchiveProperty(HIGHER_LIMIT_PID)]
        public DataValue HigherLimit
        {
            get 
            {
                return _higherLimit;
            }
            set
            {
                _higherLimit = value;
            }
        }

        [ArchiveProperty(LOWER_LIMIT_REFERENCE_PID)]
        public uint? LowerLimitReference
        {
            get
            {
                return _lowerLimitReference;
            }
            set
            {
                _lowerLimitReference = value;
            }
        }

        [ArchiveProperty(LOWER_LIMIT_PID)]
        public DataValue LowerLimit
        {
            get
            {
                return _lowerLimit;
            }
            set
            {
                _lowerLimit = value;
            }
        }

        /// <summary>
        /// GetParameter starts from these flags and may only remove rights from them.
        /// </summary>
        [ArchiveProperty(PROPERTIES_PID)]
        public ParameterProperties Properties
        {
            get 
            { 
                return _properties; 
            }
            set 
            { 
                _properties = value; 
            }
        }

        /// <summary>
        /// Indexed by model code index, in step with AccessClasses; a missing entry gives a null
        /// default.
        /// </summary>
        [ArchiveProperty(DEFAULT_VALUES_AS_ARRAY_PID)]
        public DataValue[] DefaultValues
        {
            get
            {
                return _defaultValues;
            }
            set
            {
                _defaultValues = value;
            }
        }

        /// <summary>
        /// No initial value: unlike the arrays set in the constructor, it stays null until
        /// assigned.
        /// </summary>
        [ArchiveProperty(VALUE_LOOKUP_PID)]
        public SerializableDictionary<DataValue,DictionaryEntry> ValueLookup
        {
            get { return _valueLookup; }
            set { _valueLookup = value; }
        }

        #endregion

        #region Interface IDictionaryLinked

        /// <summary>
        /// Id as a decimal string, so 42 gives "42", and specifications with equal ids share a
        /// storage key.
        /// </summary>
        [XmlIgnore]
        public string KeyForStorage
        {
            get { return Id.ToString(); }
        }

        [XmlIgnore]
        public bool SkipDictionaryLinking
        {
            // Parameter specifications are never excluded from dictionary linking.
            get { return false; }
        }

        #endregion
    }
}
