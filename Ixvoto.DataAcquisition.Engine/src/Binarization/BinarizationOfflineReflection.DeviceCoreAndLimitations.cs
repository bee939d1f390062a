/*
 * Gives boxed, object-typed access to engine types for the binarization code: each getter casts an
 * `object` instance to a concrete type and returns one property boxed as `object`, and each setter
 * casts or unboxes the incoming `object` and assigns it to that property. Each `Create*` function
 * takes an `int[]` and builds a new instance only when the array is empty. For a null or non-empty
 * array it returns null, and the array's contents are never read. The members hold no shared state
 * and impose no call order, so a caller can pair any factory with the matching accessors in any
 * sequence. A wrong runtime type on either argument throws `InvalidCastException`, and a null
 * instance throws `NullReferenceException` on the property access.
 */
using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
  public static partial class BinarizationOfflineReflection
  {
    /// <summary>
    /// Only a getter is defined here for `DeviceCore.DetectionMemoryMap`, so these accessors can
    /// read that property but not assign it.
    /// </summary>
    private static object GetDetectionMemoryMap(object instance)
    {
      MemoryMap num = ((DeviceCore) instance).DetectionMemoryMap;
      return (object) num;
    }

    /// <summary>
    /// If `value` is not a `NetworkCoordinates` (or derived) object, the cast throws before the
    /// assignment, so the device keeps its previous coordinates. A null `value` passes the cast and
    /// is assigned as null.
    /// </summary>
    private static void SetNetworkCoordinates(object instance, object value)
    {
      NetworkCoordinates networkCoordinates = (NetworkCoordinates) value;
      ((DeviceCore) instance).NetworkCoordinates = networkCoordinates;
    }

    private static object GetNetworkCoordinates(object instance)
    {
      NetworkCoordinates networkCoordinates = ((DeviceCore) instance).NetworkCoordinates;
      return (object) networkCoordinates;
    }

    /// <summary>
    /// Unboxing needs the exact type: a boxed `bool` works, a boxed `int` 1 throws
    /// `InvalidCastException`, and a null `value` throws `NullReferenceException` because `bool`
    /// cannot hold null.
    /// </summary>
    private static void SetIsEnabled(object instance, object value)
    {
      bool flag = (bool) value;
      ((DeviceCore) instance).IsEnabled = flag;
    }

    private static object GetIsEnabled(object instance)
    {
      bool flag = ((DeviceCore) instance).IsEnabled;
      return (object) flag;
    }

    /// <summary>
    /// As with the other reference-typed setters, a null `value` passes the cast and clears
    /// `DetectionInfo` rather than failing.
    /// </summary>
    private static void SetDetectionInfo(object instance, object value)
    {
      DetectionInfo detectionInfo = (DetectionInfo) value;
      ((DeviceCore) instance).DetectionInfo = detectionInfo;
    }

    private static object GetDetectionInfo(object instance)
    {
      DetectionInfo detectionInfo = ((DeviceCore) instance).DetectionInfo;
      return (object) detectionInfo;
    }

    /// <summary>
    /// Unboxing to `uint?` accepts either null or a boxed `uint`. Null leaves `Timeout` with no
    /// value, a boxed 500u sets it to 500, and a boxed `int` 500 throws `InvalidCastException`.
    /// </summary>
    private static void SetTimeout(object instance, object value)
    {
      uint? uint32 = (uint?) value;
      ((DeviceCore) instance).Timeout = uint32;
    }

    /// <summary>
    /// Boxing a `uint?` yields a null reference when it has no value, and otherwise a boxed plain
    /// `uint`. A `Timeout` of 500 comes back as boxed 500u, and an unset one comes back as null, so
    /// the result round-trips through `SetTimeout`.
    /// </summary>
    private static object GetTimeout(object instance)
    {
      uint? uint32 = ((DeviceCore) instance).Timeout;
      return (object) uint32;
    }

    /// <summary>
    /// Same nullable-unboxing rules as `SetTimeout`: null clears `RetryCount` and only a boxed
    /// `uint` is accepted as a value.
    /// </summary>
    private static void SetRetryCount(object instance, object value)
    {
      uint? uint32 = (uint?) value;
      ((DeviceCore) instance).RetryCount = uint32;
    }

    /// <summary>
    /// Returns null rather than a boxed zero when `RetryCount` has no value, so callers must not
    /// assume a non-null result.
    /// </summary>
    private static object GetRetryCount(object instance)
    {
      uint? uint32 = ((DeviceCore) instance).RetryCount;
      return (object) uint32;
    }

    /// <summary>
    /// Same nullable-unboxing rules as `SetTimeout`, applied to `NoLinkLimit`.
    /// </summary>
    private static void SetNoLinkLimit(object instance, object value)
    {
      uint? uint32 = (uint?) value;
      ((DeviceCore) instance).NoLinkLimit = uint32;
    }

    /// <summary>
    /// Null here means `NoLinkLimit` is unset, which is distinct from a boxed 0u.
    /// </summary>
    private static object GetNoLinkLimit(object instance)
    {
      uint? uint32 = ((DeviceCore) instance).NoLinkLimit;
      return (object) uint32;
    }

    /// <summary>
    /// `Guid` is a value type, so a null `value` throws `NullReferenceException` on unboxing
    /// instead of assigning an empty `Guid`.
    /// </summary>
    private static void SetDriverGuid(object instance, object value)
    {
      Guid guid = (Guid) value;
      ((DeviceCore) instance).DriverGuid = guid;
    }

    private static object GetDriverGuid(object instance)
    {
      Guid guid = ((DeviceCore) instance).DriverGuid;
      return (object) guid;
    }

    /// <summary>
    /// The cast requires an `IdentityCodeCollection` (or derived) object, and null is accepted and
    /// assigned as null.
    /// </summary>
    private static void SetIdentityCodeCollection(object instance, object value)
    {
      IdentityCodeCollection identityCodeCollection = (IdentityCodeCollection) value;
      ((DeviceCore) instance).IdentityCodeCollection = identityCodeCollection;
    }

    private static object GetIdentityCodeCollection(object instance)
    {
      IdentityCodeCollection identityCodeCollection = ((DeviceCore) instance).IdentityCodeCollection;
      return (object) identityCodeCollection;
    }

    /// <summary>
    /// The `Basic` prefix separates this `DeviceCore` accessor from
    /// `Set`/`GetSmartAdapterNetworkProtocol`, which work on a different type.
    /// </summary>
    private static void SetBasicNetworkProtocol(object instance, object value)
    {
      NetworkProtocol networkProtocol = (NetworkProtocol) value;
      ((DeviceCore) instance).BasicNetworkProtocol = networkProtocol;
    }

    private static object GetBasicNetworkProtocol(object instance)
    {
      NetworkProtocol networkProtocol = ((DeviceCore) instance).BasicNetworkProtocol;
      return (object) networkProtocol;
    }

    /// <summary>
    /// Casting `value` first means a non-string argument throws before the instance is touched.
    /// Null is accepted and assigned as null.
    /// </summary>
    private static void SetVariableId(object instance, object value)
    {
      string str = (string) value;
      RpnVariable rpnVariable = (RpnVariable) instance;
      rpnVariable.VariableId = str;
    }

    private static object GetVariableId(object instance)
    {
      string variableId = ((RpnVariable) instance).VariableId;
      return (object) variableId;
    }

    /// <summary>
    /// `arguments` selects the outcome only by length: null maps to -1 and falls to the default
    /// branch along with any non-empty array. For example, `new int[0]` yields a new
    /// `RpnVariableExists`, while `new[] { 3 }` or null yields null.
    /// </summary>
    private static object CreateRpnVariableExists(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new RpnVariableExists();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Builds an empty `Dictionary&lt;NetworkProtocol, SerialPortSettingsProxy&gt;` with the
    /// default key comparer, the exact type that `SetSerializedSettings` expects.
    /// </summary>
    private static object CreateProtocolSerialSettingsDictionary(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new global::System.Collections.Generic.Dictionary<NetworkProtocol, SerialPortSettingsProxy>();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Same empty-array rule as the other factories. The new proxy's `SerializedSettings` is
    /// reached through the two accessors that follow.
    /// </summary>
    private static object CreateListOfPortSettingsProxy(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new ListOfPortSettingsProxy();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// The cast requires exactly `Dictionary&lt;NetworkProtocol, SerialPortSettingsProxy&gt;`. A
    /// dictionary with other type arguments, or another `IDictionary` implementation, throws
    /// `InvalidCastException`.
    /// </summary>
    private static void SetSerializedSettings(object instance, object value)
    {
      global::System.Collections.Generic.Dictionary<NetworkProtocol, SerialPortSettingsProxy> dictionary = (global::System.Collections.Generic.Dictionary<NetworkProtocol, SerialPortSettingsProxy>) value;
      ((ListOfPortSettingsProxy) instance).SerializedSettings = dictionary;
    }

    private static object GetSerializedSettings(object instance)
    {
      global::System.Collections.Generic.Dictionary<NetworkProtocol, SerialPortSettingsProxy> dictionary = ((ListOfPortSettingsProxy) instance).SerializedSettings;
      return (object) dictionary;
    }

    /// <summary>
    /// Parameterless construction of `ModbusRegisterAddress_H16H04Workaround` under the same
    /// zero-length rule, with no property accessors for it in this file.
    /// </summary>
    private static object CreateModbusRegisterAddressH16H04Workaround(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new ModbusRegisterAddress_H16H04Workaround();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Creates a `Limitations` object whose address bounds and proxy settings are then assigned
    /// through the setters below.
    /// </summary>
    private static object CreateLimitations(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new Limitations();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// The array is assigned as the reference passed in, and null is accepted.
    /// </summary>
    private static void SetLowAddressBound(object instance, object value)
    {
      uint[] numArray = (uint[]) value;
      ((Limitations) instance).LowAddressBound = numArray;
    }

    private static object GetLowAddressBound(object instance)
    {
      uint[] lowAddressBound = ((Limitations) instance).LowAddressBound;
      return (object) lowAddressBound;
    }

    /// <summary>
    /// Nothing here checks that `HighAddressBound` has the same length as `LowAddressBound` or that
    /// its entries are not below the low ones; each array is set independently.
    /// </summary>
    private static void SetHighAddressBound(object instance, object value)
    {
      uint[] numArray = (uint[]) value;
      ((Limitations) instance).HighAddressBound = numArray;
    }

    private static object GetHighAddressBound(object instance)
    {
      uint[] highAddressBound = ((Limitations) instance).HighAddressBound;
      return (object) highAddressBound;
    }

    /// <summary>
    /// The `Limitations` prefix keeps this apart from `SetSmartAdapterSerialPortSettingsProxy`,
    /// which writes a property of the same name on `SmartAdapterSettingsProxy`.
    /// </summary>
    private static void SetLimitationsSerialPortSettingsProxy(object instance, object value)
    {
      SerialPortSettingsProxy serialPortSettingsProxy = (SerialPortSettingsProxy) value;
      ((Limitations) instance).SerialPortSettingsProxy = serialPortSettingsProxy;
    }

    private static object GetLimitationsSerialPortSettingsProxy(object instance)
    {
      SerialPortSettingsProxy serialPortSettingsProxy = ((Limitations) instance).SerialPortSettingsProxy;
      return (object) serialPortSettingsProxy;
    }

    /// <summary>
    /// Only a setter is defined here for `Limitations.SmartAdapterSettingsProxy`, so it can be
    /// written but not read back through these accessors.
    /// </summary>
    private static void SetLimitationsSmartAdapterSettingsProxy(object instance, object value)
    {
      SmartAdapterSettingsProxy adapterSettingsProxy = (SmartAdapterSettingsProxy) value;
      ((Limitations) instance).SmartAdapterSettingsProxy = adapterSettingsProxy;
    }

    /// <summary>
    /// Creates the serializer whose `OriginalDataValue`, `TimeStampTicks` and `ValueStatus` are
    /// filled through the following accessors.
    /// </summary>
    private static object CreateDataValueBlackboardSerializer(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new DataValueBlackboardSerializer();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    private static void SetOriginalDataValue(object instance, object value)
    {
      DataValue dataValue = (DataValue) value;
      ((DataValueBlackboardSerializer) instance).OriginalDataValue = dataValue;
    }

    private static object GetOriginalDataValue(object instance)
    {
      DataValue originalDataValue = ((DataValueBlackboardSerializer) instance).OriginalDataValue;
      return (object) originalDataValue;
    }

    /// <summary>
    /// The value must be a boxed `long`: boxed 5L works, but boxed `int` 5 throws
    /// `InvalidCastException`, and null throws `NullReferenceException`.
    /// </summary>
    private static void SetTimeStampTicks(object instance, object value)
    {
      long num = (long) value;
      ((DataValueBlackboardSerializer) instance).TimeStampTicks = num;
    }

    /// <summary>
    /// Returns the tick count as a boxed `long`, so callers must unbox to `long` and not to `int`
    /// or `DateTime`.
    /// </summary>
    private static object GetTimeStampTicks(object instance)
    {
      long timeStampTicks = ((DataValueBlackboardSerializer) instance).TimeStampTicks;
      return (object) timeStampTicks;
    }

    /// <summary>
    /// Unboxing requires the exact `ValueStatus` type or, if it is an enum, its underlying type.
    /// Null throws when `ValueStatus` is a value type.
    /// </summary>
    private static void SetValueStatus(object instance, object value)
    {
      ValueStatus valueStatus = (ValueStatus) value;
      ((DataValueBlackboardSerializer) instance).ValueStatus = valueStatus;
    }

    private static object GetValueStatus(object instance)
    {
      ValueStatus valueStatus = ((DataValueBlackboardSerializer) instance).ValueStatus;
      return (object) valueStatus;
    }

    /// <summary>
    /// Builds an empty `SmartAdapterSettingsProxy`, which `SetLimitationsSmartAdapterSettingsProxy`
    /// can then attach to a `Limitations` object.
    /// </summary>
    private static object CreateSmartAdapterSettingsProxy(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new SmartAdapterSettingsProxy();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Targets `SmartAdapterSettingsProxy.NetworkProtocol`, not `DeviceCore.BasicNetworkProtocol`,
    /// even though both accessors take a `NetworkProtocol`.
    /// </summary>
    private static void SetSmartAdapterNetworkProtocol(object instance, object value)
    {
      NetworkProtocol networkProtocol = (NetworkProtocol) value;
      ((SmartAdapterSettingsProxy) instance).NetworkProtocol = networkProtocol;
    }

    private static object GetSmartAdapterNetworkProtocol(object instance)
    {
      NetworkProtocol networkProtocol = ((SmartAdapterSettingsProxy) instance).NetworkProtocol;
      return (object) networkProtocol;
    }

    /// <summary>
    /// Sets the serial settings held on the smart-adapter proxy, distinct from the copy on
    /// `Limitations` written by `SetLimitationsSerialPortSettingsProxy`.
    /// </summary>
    private static void SetSmartAdapterSerialPortSettingsProxy(object instance, object value)
    {
      SerialPortSettingsProxy serialPortSettingsProxy = (SerialPortSettingsProxy) value;
      ((SmartAdapterSettingsProxy) instance).SerialPortSettingsProxy = serialPortSettingsProxy;
    }

    private static object GetSmartAdapterSerialPortSettingsProxy(object instance)
    {
      SerialPortSettingsProxy serialPortSettingsProxy = ((SmartAdapterSettingsProxy) instance).SerialPortSettingsProxy;
      return (object) serialPortSettingsProxy;
    }

    /// <summary>
    /// Produces the exact dictionary type that `SetMemoryLocations` casts to, so a map built from
    /// these parts passes that cast.
    /// </summary>
    private static object CreateMemoryMapLocationDictionary(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new global::Ixvoto.DataAcquisition.Common.SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation>();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// A `MemoryMap` made here has whatever `MemoryLocations` its constructor sets, until
    /// `SetMemoryLocations` replaces it.
    /// </summary>
    private static object CreateMemoryMap(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new MemoryMap();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Any dictionary type other than `SerializableDictionary&lt;MemoryMapLocationKey,
    /// MemoryMapLocation&gt;` throws `InvalidCastException`. Null is assigned as null.
    /// </summary>
    private static void SetMemoryLocations(object instance, object value)
    {
      global::Ixvoto.DataAcquisition.Common.SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation> memoryLocations = (global::Ixvoto.DataAcquisition.Common.SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation>) value;
      ((MemoryMap) instance).MemoryLocations = memoryLocations;
    }

    private static object GetMemoryLocations(object instance)
    {
      global::Ixvoto.DataAcquisition.Common.SerializableDictionary<MemoryMapLocationKey, MemoryMapLocation> memoryLocations = ((MemoryMap) instance).MemoryLocations;
      return (object) memoryLocations;
    }

    /// <summary>
    /// `RpnItemList` is created with no accessors in this file, so its contents are handled
    /// elsewhere.
    /// </summary>
    private static object CreateRpnItemList(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new RpnItemList();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Parameterless construction of `DalvatoModbusReleaseRule` under the same empty-array rule.
    /// </summary>
    private static object CreateDalvatoModbusReleaseRule(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new DalvatoModbusReleaseRule();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// `CpbIgnoreSize` gets no property accessors in this file, unlike `CpbIgnoreByte` below.
    /// </summary>
    private static object CreateCpbIgnoreSize(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new CpbIgnoreSize();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Creates a `CpbIgnoreByte` whose count is set through `SetNumberOfIgnoredBytes`.
    /// </summary>
    private static object CreateCpbIgnoreByte(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new CpbIgnoreByte();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Requires a boxed `int`. A boxed `uint` or `long` throws `InvalidCastException` even for
    /// small values such as 2, and no range check is done here.
    /// </summary>
    private static void SetNumberOfIgnoredBytes(object instance, object value)
    {
      int num = (int) value;
      ((CpbIgnoreByte) instance).NumberOfIgnoredBytes = num;
    }

    private static object GetNumberOfIgnoredBytes(object instance)
    {
      int bytes = ((CpbIgnoreByte) instance).NumberOfIgnoredBytes;
      return (object) bytes;
    }

    /// <summary>
    /// The created specification's `PrereadProgram` is assigned through the next pair of accessors.
    /// </summary>
    private static object CreateBufferDisplayPrereadSpecification(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new BufferDisplayPrereadSpecification();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// The value must be an `EProgram` (or derived) object, and null is accepted.
    /// </summary>
    private static void SetPrereadProgram(object instance, object value)
    {
      EProgram eprogram = (EProgram) value;
      ((BufferDisplayPrereadSpecification) instance).PrereadProgram = eprogram;
    }

    private static object GetPrereadProgram(object instance)
    {
      EProgram prereadProgram = ((BufferDisplayPrereadSpecification) instance).PrereadProgram;
      return (object) prereadProgram;
    }

    /// <summary>
    /// Creates the summary whose `Values` and `Counts` arrays are set separately below.
    /// </summary>
    private static object CreateParametersVisibilitySummary(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new ParametersVisibilitySummary();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// `Values` and `Counts` are assigned independently. Nothing here keeps their lengths equal, so
    /// a caller pairing them must set matching arrays.
    /// </summary>
    private static void SetValues(object instance, object value)
    {
      int[] numArray = (int[]) value;
      ((ParametersVisibilitySummary) instance).Values = numArray;
    }

    private static object GetValues(object instance)
    {
      int[] values = ((ParametersVisibilitySummary) instance).Values;
      return (object) values;
    }

    /// <summary>
    /// Same rules as `SetValues`: the value must be an `int[]` or null.
    /// </summary>
    private static void SetCounts(object instance, object value)
    {
      int[] numArray = (int[]) value;
      ((ParametersVisibilitySummary) instance).Counts = numArray;
    }

    private static object GetCounts(object instance)
    {
      int[] counts = ((ParametersVisibilitySummary) instance).Counts;
      return (object) counts;
    }

    private static object CreateMemoryAddressDetectionRule(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new MemoryAddressDetectionRule();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Despite the trailing `2`, this is the setter paired with `GetMemoryAddress` on
    /// `MemoryAddressDetectionRule`.
    /// </summary>
    private static void SetMemoryAddress2(object instance, object value)
    {
      MemoryAddress memoryAddress = (MemoryAddress) value;
      ((MemoryAddressDetectionRule) instance).MemoryAddress = memoryAddress;
    }

    private static object GetMemoryAddress(object instance)
    {
      MemoryAddress memoryAddress = ((MemoryAddressDetectionRule) instance).MemoryAddress;
      return (object) memoryAddress;
    }

    /// <summary>
    /// Creates the `Blackboard` whose binarization list is exposed by the following accessors.
    /// </summary>
    private static object CreateBlackboard(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new Blackboard();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// The value must be a `BlackboardBinarizationList` (or derived), and null clears the property.
    /// </summary>
    private static void SetBlackboardBinarization(object instance, object value)
    {
      BlackboardBinarizationList binarizationList = (BlackboardBinarizationList) value;
      ((Blackboard) instance).BlackboardBinarization = binarizationList;
    }

    private static object GetBlackboardBinarization(object instance)
    {
      BlackboardBinarizationList binarization = ((Blackboard) instance).BlackboardBinarization;
      return (object) binarization;
    }

    /// <summary>
    /// Builds `ModbusNetworkCoordinates` with no arguments, and its result can be passed to
    /// `SetNetworkCoordinates` if it derives from `NetworkCoordinates`.
    /// </summary>
    private static object CreateModbusNetworkCoordinates(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new ModbusNetworkCoordinates();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// Parameterless construction of `ModbusRegisterAddress_H06H03`, following the same zero-length
    /// rule as `CreateModbusRegisterAddressH16H04Workaround`.
    /// </summary>
    private static object CreateModbusRegisterAddressH06H03(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new ModbusRegisterAddress_H06H03();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }

    /// <summary>
    /// The last factory follows the same contract: a new `MicronetReleaseRule` for an empty array,
    /// and null otherwise.
    /// </summary>
    private static object CreateMicronetReleaseRule(int[] arguments)
    {
      object obj;
      switch (arguments == null ? -1 : arguments.Length)
      {
        case 0:
          obj = (object) new MicronetReleaseRule();
          break;
        default:
          obj = (object) null;
          break;
      }
      return obj;
    }
  }
}
