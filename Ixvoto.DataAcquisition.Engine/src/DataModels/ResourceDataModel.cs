/*
 * Models a resource of a device, filled from its driver's resource specification when one is
 * given. A null specification, as the no-link virtual resource passes, leaves id, label, index,
 * category and type at their defaults for a subclass to set. The kind of value is never stored:
 * ValueType, the value methods and Equals each ask CreateEmptyDataValue afresh. A subclass that
 * overrides CreateEmptyDataValue therefore changes all of them at once. Equality covers the
 * specification's identity fields but not the device.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// A resource of a device, as its driver's specification describes it.
    /// </summary>
    public class ResourceDataModel : BasicDataModel, IDaResource, ITranslatable
    {
        private readonly ResourceSpecification _resourceSpecification;
        /// <summary>
        /// Resources start enabled; only the setter changes this.
        /// </summary>
        private bool _isEnabled = true;
        private uint _index;
        private ResourceCategory _category;
        private ResourceType _resourceType;

        public ResourceDataModel(Device parentDevice, ResourceSpecification resourceSpecification)
            : base(parentDevice, resourceSpecification)
        {
            _resourceSpecification = resourceSpecification;
            if (resourceSpecification != null)
            {
                Id = resourceSpecification.Id;
                Label = resourceSpecification.Label;
                _index = resourceSpecification.Number;
                _category = resourceSpecification.Category;
                _resourceType = resourceSpecification.ResourceType;
                if (resourceSpecification.ResourceId != null)
                {
                    ResourceId = resourceSpecification.ResourceId.ResourceId;
                }
                if (resourceSpecification.Description != null)
                {
                    Description = resourceSpecification.Description.ToTranslatableDescription();
                }
                // The empty value is built only to learn the decimal position of numeric
                // resources: its power of ten becomes DecimalPosition, and other kinds leave
                // DecimalPosition untouched.
                NumericDataValue empty = resourceSpecification.GetEmptyDataValue(null) as NumericDataValue;
                if (empty != null)
                {
                    DecimalPosition = empty.PowerOfTen;
                }
            }
        }

        #region Properties
        public ResourceSpecification ResourceSpecification
        {
            get { return _resourceSpecification; }
        }

        public Device Device
        {
            get { return ParentDevice; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public uint Index
        {
            get { return _index; }
            // Index, category and type have protected setters, which lets a subclass set them when
            // no specification was given.
            protected set { _index = value; }
        }

        public ResourceCategory Category
        {
            get { return _category; }
            protected set { _category = value; }
        }

        public ResourceType ResourceType
        {
            get { return _resourceType; }
            protected set { _resourceType = value; }
        }

        public DataValueType ValueType
        {
            // A new empty value is created on every read just to take its type.
            get { return CreateEmptyDataValue().DataValueType; }
        }

        public ResourceCoordinates ResourceCoordinates
        {
            get
            {
                // Built fresh on each read from the interface id cast to int, the device id and
                // the resource id, so it follows later changes to any of them.
                return new ResourceCoordinates((int)ParentDevice.ParentInterface.Id, ParentDevice.Id, ResourceId);
            }
        }

        protected override SpecificationCore SpecificationCore
        {
            // Gives the base class the same specification object the constructor received, null
            // included.
            get { return _resourceSpecification; }
        }
        #endregion

        #region Values
        /// <summary>
        /// An empty value of this resource's kind.
        /// </summary>
        internal DataValue CreateDataValue()
        {
            // All three value methods return a new empty value from CreateEmptyDataValue; none
            // carries a read value or copies data from another value.
            return CreateEmptyDataValue();
        }

        internal DataValue CreateDataValueWithSameProperties()
        {
            return CreateEmptyDataValue();
        }

        /// <summary>
        /// An empty value that tells the kind of the resource's values.
        /// </summary>
        internal DataValue DetectDataValueType()
        {
            return CreateEmptyDataValue();
        }
        #endregion

        #region Equality
        /// <summary>
        /// Two resources are the same when id, label, index, category, type and value kind match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Device and resource id are not compared, so the same resource specification on two
            // devices yields equal models. ValueType builds an empty value on both sides.
            ResourceDataModel other = obj as ResourceDataModel;
            return other != null
                && other.Id == Id
                && other.Label == Label
                && other._index == _index
                && other._category == _category
                && other._resourceType == _resourceType
                && other.ValueType == ValueType;
        }

        public override int GetHashCode()
        {
            // Hashes on Id alone, which Equals also compares, so equal resources always hash
            // alike.
            return (int)Id;
        }
        #endregion
    }
}
