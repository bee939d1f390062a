/*
 * Wraps one resource's current DataValue, with a link to its parent resource for coordinates,
 * device and value-type detection, and raises ResourceValueChanged when a stored value counts as
 * new. Reads through the internal DataValue property create a value from the parent's
 * DetectDataValueType the first time one is needed. Writes, including those through the archived
 * SerializedDataValue property, go through the DataValue setter, which decides from the old
 * value's HasBeenRefreshed flag, equality and status whether handlers are told. TimeStamp,
 * ValueStatus and DataValueType read the field directly, so they never trigger that detection.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.Constants;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
      [Serializable]
      [ArchiveType(9008)]
      public class ResourceDataValue :
            IReadableDataValue, IResourceDataValue, IEquatable<IReadableDataValue>, IEquatable<DataValue>
      {

            #region Private vars

            /// <summary>
            /// Archive id under which SerializedDataValue is stored.
            /// </summary>
            private const uint SERIALIZED_DATA_VALUE_PID = 1;
            /// <summary>
            /// Backing delegate for the public ResourceValueChanged event, which has custom
            /// accessors.
            /// </summary>
            private event EventHandler<ResourceDataValueChangedEventArgs> _resourceValueChanged;
            /// <summary>
            /// Current value. It stays null until it is assigned or until the DataValue getter
            /// fills it by detection.
            /// </summary>
            private DataValue _dataValue;
            /// <summary>
            /// Parent resource used for coordinates, device and type detection. Only the
            /// one-argument constructor sets it.
            /// </summary>
            private ResourceDataModel _parentResource;

            #endregion Private vars


            #region Constructors

            public ResourceDataValue()
            {
            }


            public ResourceDataValue(ResourceDataModel parentResource)
            {
                  this._parentResource = parentResource;
            }
            #endregion

            #region Overrides

            /// <summary>
            /// Reads the DataValue property rather than the field, so the first call may fill the
            /// value by detection. The null check covers detection yielding nothing.
            /// </summary>
            public override int GetHashCode()
            {
                  if (this.DataValue != null)
                        return this.DataValue.GetHashCode();
                  return 0;
            }


            public override string ToString()
            {
                  if (this.DataValue != null)
                        return this.DataValue.ToString();
                  return base.ToString();
            }

            #endregion Overrides

            #region IEquatable<DataValue> Members

            /// <summary>
            /// Compares the wrapped value with other. It returns false when no value exists even
            /// after detection.
            /// </summary>
            public bool Equals(DataValue other)
            {
                  if (this.DataValue != null)
                        return this.DataValue.Equals(other);
                  return false;
            }

            #endregion

            #region IEquatable<IReadableDataValue> Members

            public bool Equals(IReadableDataValue other)
            {
                  // Delegates to the two-argument DataValue.Equals, passing this instance as the
                  // first operand.
                  return DataValue.Equals((IReadableDataValue)this, other);
            }

            #endregion

            #region Events


            public event EventHandler<ResourceDataValueChangedEventArgs> ResourceValueChanged
            {
                  // Synchronized makes add and remove lock on this instance, so concurrent
                  // subscriptions don't lose each other's handlers.
                  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                  add
                  {
                        this._resourceValueChanged += value;
                  }
                  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                  remove
                  {
                        this._resourceValueChanged -= value;
                  }
            }


            #endregion Events

            #region Properties

            public ResourceCoordinates ResourceCoordinates
            {
                  get
                  {
                        // Forwards to the parent resource. The same applies to the IDaResource and
                        // IDaDevice properties below.
                        return this._parentResource.ResourceCoordinates;
                  }
            }


            public IDaResource IDaResource
            {
                  get
                  {
                        return this._parentResource;
                  }
            }


            public IDaDevice IDaDevice
            {
                  get
                  {
                        return this._parentResource.Device;
                  }
            }

            #endregion



            #region Methods

            public T GetValue<T>()
            {
                  return this.DataValue.GetValue<T>();
            }


            public Object GetValue()
            {
                  return this.DataValue.GetValue();
            }
            #endregion

            #region Properties

            [XmlIgnore]
            public DateTime TimeStamp
            {
                  get
                  {
                        // Uses the field so that reading the timestamp never triggers detection;
                        // DateTime.MinValue means nothing has been stored yet.
                        if (this._dataValue != null)
                              return this._dataValue.TimeStamp;
                        else
                              return DateTime.MinValue;
                  }
            }


            [XmlIgnore]
            public ValueStatus ValueStatus
            {
                  get
                  {
                        // Returns 0, meaning no status flags, while no value is stored.
                        if (this._dataValue != null) return this._dataValue.ValueStatus;
                        else return 0;
                  }
            }

            [ArchiveProperty(SERIALIZED_DATA_VALUE_PID)]
            public DataValueBlackboardSerializer SerializedDataValue
            {
                  get
                  {
                        // Goes through the DataValue property, so archiving a fresh instance first
                        // detects a value. Each read builds a new serializer.
                        DataValueBlackboardSerializer dvBs = new DataValueBlackboardSerializer(this.DataValue);
                        return dvBs;
                  }

                  set
                  {
                        // A null serializer leaves the current value untouched. A non-null one is
                        // assigned through the DataValue setter and may raise
                        // ResourceValueChanged.
                        if (value != null)
                        {
                              // Note: the DataValue.Value setter has been overrided to handle the custom behavior associated with status flags.
                              this.DataValue = value.ExtractDataValue();
                        }
                        // The value will be initialized by the command containing the address of the current variable. If the value
                        // is initialized here, the address process count will be overwritten and the optimization of the transaction cycle
                        // will fail.
                  }
            }

            [XmlIgnore]
            public DataValueType DataValueType
            {
                  get
                  {
                        // When no value is stored, a detection result is used only for its type
                        // and is not cached in the field.
                        return _dataValue != null ? _dataValue.DataValueType : _parentResource.DetectDataValueType().DataValueType;
                  }
            }

            #endregion Properties


            #region Internal

            /// <summary>
            /// The framework has only access to blackboard values
            /// </summary>
            internal DataValue DataValue
            {
                  get
                  {
                        // The detection result is cached, so later reads return the same object
                        // until the setter replaces it.
                        if (this._dataValue == null)
                        {
                              //At application startup, this._dataValue is null  
                              //We need this check as some resources are plugged in the blackboard. it's the case of the
                              //primary date and time, so when such resource is queried to retrieve a value, its associated _dataValue
                              //is still null since the first storage took into account the resource reply (se StoreValue method).
                              //It's pretty dirty as it is the role of StoreValue to store a value but actually RMServer doesn't know this value.

                              this._dataValue = this._parentResource.DetectDataValueType();
                        }
                        return this._dataValue;
                  }

                  set
                  {
                        // Remember:
                        // [B] ((_dataValue.ValueStatus & ValueStatus.HasBeenRefreshed) == ValueStatus.HasBeenRefreshed)
                        // [A] _dataValue.Equals(value)

                        // A       B   sendNotification
                        // 0       0   0
                        // 0       1   1
                        // 1       0   0
                        // 1       1   1
                        bool sendNotification = false;

                        // A value that was never stored, or whose status lacks HasBeenRefreshed,
                        // always notifies, whatever the new value is.
                        if (this._dataValue == null || (_dataValue.ValueStatus & ValueStatus.HasBeenRefreshed) != ValueStatus.HasBeenRefreshed)
                        {
                              sendNotification = true;
                        }
                        else
                        {
                              // Once the old value has been refreshed, only a change of value or
                              // status notifies. For example, an old refreshed 5 replaced by an
                              // equal 5 with the same status gives false, so no event is raised.
                              sendNotification = !_dataValue.Equals(value) | _dataValue.ValueStatus != value.ValueStatus;
                        }

                        // The old value is kept so handlers receive it. The field is replaced
                        // before raising, so handlers reading DataValue see the new value.
                        DataValue oldDataValue = this._dataValue;
                        this._dataValue = value;
                        if (sendNotification)
                        {
                              OnResourceValueChanged(oldDataValue);
                        }
                  }
            }


            #endregion Internal

            #region Private Event Methos

            private void OnResourceValueChanged(DataValue oldValue)
            {
                  if (this._resourceValueChanged != null)
                  {
                        // Handlers receive this instance together with the previous value, which
                        // is null on the first store.
                        this._resourceValueChanged(this, new ResourceDataValueChangedEventArgs(this, oldValue));
                  }
            }


            #endregion Private Event Methos
      }
}
