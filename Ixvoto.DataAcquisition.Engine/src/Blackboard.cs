/*
 * Keeps the latest value read for each resource, keyed by its coordinates, and saves it to or
 * restores it from the engine's binary archive. Every member works on one dictionary and locks it
 * for each access. Update merges device readings into it, and SetResourceValue changes entries
 * that already exist. Save serializes the whole object through its archived BlackboardBinarization
 * list. Load deserializes into a separate Blackboard and copies that list in through the same
 * property.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// The last value read of every resource, by resource coordinates.
    /// </summary>
    [Serializable]
    [ArchiveType(9004)]
    public class Blackboard : IBlackboard
    {
        /// <summary>
        /// Saved archives hold the value list under this property id, so Load can read them back
        /// only while it stays the same.
        /// </summary>
        private const uint BLACKBOARD_BINARIZATION_PID = 1;

        /// <summary>
        /// Also serves as the lock object. Entries for known coordinates keep their
        /// ResourceDataValue object, and only its DataValue is swapped.
        /// </summary>
        private readonly Dictionary<ResourceCoordinates, ResourceDataValue> _values = new Dictionary<ResourceCoordinates, ResourceDataValue>();

        public Blackboard()
        {
        }

        /// <summary>
        /// The values as the archive holds them.
        /// </summary>
        [ArchiveProperty(BLACKBOARD_BINARIZATION_PID)]
        public BlackboardBinarizationList BlackboardBinarization
        {
            get
            {
                // The list is built under the lock, so Save gets a consistent set of values even
                // while Update is running.
                BlackboardBinarizationList list = new BlackboardBinarizationList();
                lock (_values)
                {
                    foreach (KeyValuePair<ResourceCoordinates, ResourceDataValue> item in _values)
                    {
                        list.Add(new BlackboardBinarizationItem(item.Key, item.Value));
                    }
                }
                return list;
            }
            set
            {
                lock (_values)
                {
                    // The setter replaces the entries rather than merging them. A null list leaves
                    // the blackboard empty, and with duplicate coordinates the last item wins.
                    _values.Clear();
                    if (value != null)
                    {
                        foreach (BlackboardBinarizationItem item in value)
                        {
                            _values[item.ResourceCoordinates] = item.ResourceDataValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null when the resource has no value yet.
        /// </summary>
        public IResourceDataValue GetResourceValue(ResourceCoordinates coordinates)
        {
            lock (_values)
            {
                ResourceDataValue value;
                return _values.TryGetValue(coordinates, out value) ? value : null;
            }
        }

        public Dictionary<ResourceCoordinates, IResourceDataValue> GetResourceValues()
        {
            Dictionary<ResourceCoordinates, IResourceDataValue> values = new Dictionary<ResourceCoordinates, IResourceDataValue>();
            lock (_values)
            {
                foreach (KeyValuePair<ResourceCoordinates, ResourceDataValue> item in _values)
                {
                    // The returned dictionary is new, but its values are the stored objects, so
                    // they still reflect later Update calls.
                    values.Add(item.Key, item.Value);
                }
            }
            return values;
        }

        /// <summary>
        /// Sets the value of a resource already on the blackboard; false when it isn't there.
        /// </summary>
        public bool SetResourceValue<T>(ResourceCoordinates coordinates, T value)
        {
            lock (_values)
            {
                ResourceDataValue resourceValue;
                // An entry without a DataValue has nothing to clone, so it counts as not settable.
                if (!_values.TryGetValue(coordinates, out resourceValue) || resourceValue.DataValue == null)
                {
                    return false;
                }
                DataValue newValue = resourceValue.DataValue.CloneValue();
                // If SetValue throws, the stored value is unchanged, because the new value is
                // assigned only afterwards.
                newValue.SetValue<T>(value);
                resourceValue.DataValue = newValue;
                return true;
            }
        }

        public byte[] Save()
        {
            return BinarizationHelpers.BinarySerialize(this);
        }

        /// <summary>
        /// Replaces the values with the saved ones; false when the data isn't a saved blackboard.
        /// </summary>
        public bool Load(byte[] savedData)
        {
            Blackboard saved;
            try
            {
                // A deserialization exception and a result of another type both end in false. The
                // current values are touched only after a successful read.
                saved = BinarizationHelpers.BinaryDeserialize(savedData) as Blackboard;
            }
            catch (Exception)
            {
                return false;
            }
            if (saved == null)
            {
                return false;
            }
            // Going through the setter clears the current entries before the saved ones are added.
            BlackboardBinarization = saved.BlackboardBinarization;
            return true;
        }

        /// <summary>
        /// Takes the values read from a device: a resource already on the blackboard gets the new
        /// value (and tells its listeners), a new one is added.
        /// </summary>
        internal void Update(ResourceDataValueList values)
        {
            if (values == null)
            {
                return;
            }
            lock (_values)
            {
                foreach (ResourceDataValue value in values)
                {
                    ResourceCoordinates coordinates = value.ResourceCoordinates;
                    ResourceDataValue current;
                    if (_values.TryGetValue(coordinates, out current))
                    {
                        // Assigning into the existing object means that references obtained
                        // earlier from GetResourceValue see the new value.
                        current.DataValue = value.DataValue;
                    }
                    else
                    {
                        // The incoming object itself is stored, so later changes the caller makes
                        // to it show on the blackboard.
                        _values.Add(coordinates, value);
                    }
                }
            }
        }
    }
}
