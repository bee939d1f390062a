/*
 * Builds instances of configuration, addressing and proxy types, and reads or writes their
 * properties, with every value typed as object. Each factory takes an int[] of arguments and
 * builds an instance only when that array is present and empty. Each setter casts the target to
 * its concrete type, then casts or unboxes the incoming value to the property's exact type before
 * assigning it. Each getter reads one property and returns it as object, boxing value types on the
 * way out. No state is shared between members, so calls may come in any order, but a property
 * accessor needs a target created for the matching type.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.DataAcquisition.Engine.Remotization;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {
        /// <summary>
        /// Every factory here follows the same rule: a null array or a non-empty array returns null
        /// instead of throwing. For example, {} builds an RpnOperatorAnd while {3} returns null, so
        /// callers must check the result for null.
        /// </summary>
        private static object CreateRpnOperatorAnd(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RpnOperatorAnd();
        }

        /// <summary>
        /// The instance comes back with whatever defaults its parameterless constructor sets.
        /// </summary>
        private static object CreateBooleanParameterSpecification(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new BooleanParameterSpecification();
        }

        private static object CreateResourceCoordinatesProxy(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new ResourceCoordinatesProxy();
        }

        /// <summary>
        /// The value is unboxed before the target is cast, so a boxed long or short throws
        /// InvalidCastException and null throws NullReferenceException, and in both cases the
        /// target is left unchanged.
        /// </summary>
        private static void SetNetworkInterfaceId(object target, object value) {
            var typedValue = (Int32)value;
            ((ResourceCoordinatesProxy)target).NetworkInterfaceId = typedValue;
        }

        /// <summary>
        /// The int is boxed into a new object on return, so changing that box does not alter the
        /// proxy.
        /// </summary>
        private static object GetNetworkInterfaceId(object target) {
            var typedValue = ((ResourceCoordinatesProxy)target).NetworkInterfaceId;
            return typedValue;
        }

        /// <summary>
        /// DeviceIdProxy is a class, as its own setters below assign through a cast reference. A
        /// null value is therefore accepted and clears the field, while an object of any other type
        /// throws InvalidCastException.
        /// </summary>
        private static void SetDeviceIdProxy(object target, object value) {
            var typedValue = (DeviceIdProxy)value;
            ((ResourceCoordinatesProxy)target).DeviceIdProxy = typedValue;
        }

        private static object GetDeviceIdProxy(object target) {
            var typedValue = ((ResourceCoordinatesProxy)target).DeviceIdProxy;
            return typedValue;
        }

        /// <summary>
        /// Because the static type of value is object, no user-defined conversion can apply. Only
        /// an actual ResourceIdProxy passes the cast.
        /// </summary>
        private static void SetResourceIdProxy(object target, object value) {
            var typedValue = (ResourceIdProxy)value;
            ((ResourceCoordinatesProxy)target).ResourceIdProxy = typedValue;
        }

        private static object GetResourceIdProxy(object target) {
            var typedValue = ((ResourceCoordinatesProxy)target).ResourceIdProxy;
            return typedValue;
        }

        /// <summary>
        /// The same empty-argument rule applies. The Value and Type properties are filled
        /// afterwards through the accessor pairs that follow.
        /// </summary>
        private static object CreateTypeCodeIndexProxy(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new TypeCodeIndexProxy();
        }

        /// <summary>
        /// A string cast lets null through, so a null Value can be stored. Any non-string object
        /// throws InvalidCastException.
        /// </summary>
        private static void SetTypeCodeIndexValue(object target, object value) {
            var typedValue = (String)value;
            ((TypeCodeIndexProxy)target).Value = typedValue;
        }

        private static object GetTypeCodeIndexValue(object target) {
            var typedValue = ((TypeCodeIndexProxy)target).Value;
            return typedValue;
        }

        /// <summary>
        /// Unboxing to an enum accepts a boxed TypeCodeIndexType or a boxed value of the enum's
        /// underlying integral type. A box of a different width throws.
        /// </summary>
        private static void SetTypeCodeIndexType(object target, object value) {
            var typedValue = (TypeCodeIndexType)value;
            ((TypeCodeIndexProxy)target).Type = typedValue;
        }

        /// <summary>
        /// The result is boxed as TypeCodeIndexType, not as an integer, so Equals against a boxed
        /// int of the same number returns false.
        /// </summary>
        private static object GetTypeCodeIndexType(object target) {
            var typedValue = ((TypeCodeIndexProxy)target).Type;
            return typedValue;
        }

        private static object CreateRpnOperatorModbusH03AccessCoordinates(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RpnOperatorModbusH03AccessCoordinates();
        }

        /// <summary>
        /// RecordAddress groups three byte-sized fields, each set through its own accessor pair
        /// below.
        /// </summary>
        private static object CreateRecordAddress(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RecordAddress();
        }

        /// <summary>
        /// The value must be a boxed Byte. (object)5 is a boxed int and throws InvalidCastException
        /// even though 5 fits in a byte, so narrow to byte before boxing.
        /// </summary>
        private static void SetRecordIndex(object target, object value) {
            var typedValue = (Byte)value;
            ((RecordAddress)target).RecordIndex = typedValue;
        }

        private static object GetRecordIndex(object target) {
            var typedValue = ((RecordAddress)target).RecordIndex;
            return typedValue;
        }

        /// <summary>
        /// The same Byte rule applies, so the starting row is limited to 0 through 255.
        /// </summary>
        private static void SetStartingRow(object target, object value) {
            var typedValue = (Byte)value;
            ((RecordAddress)target).StartingRow = typedValue;
        }

        private static object GetStartingRow(object target) {
            var typedValue = ((RecordAddress)target).StartingRow;
            return typedValue;
        }

        /// <summary>
        /// The record count is a byte, so a single RecordAddress can describe at most 255 records.
        /// </summary>
        private static void SetNumberOfRecords(object target, object value) {
            var typedValue = (Byte)value;
            ((RecordAddress)target).NumberOfRecords = typedValue;
        }

        private static object GetNumberOfRecords(object target) {
            var typedValue = ((RecordAddress)target).NumberOfRecords;
            return typedValue;
        }

        private static object CreateDRVOSAddress(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new DRVOSAddress();
        }

        /// <summary>
        /// MultiArea and Offset are each one byte, holding 0 through 255. Any wider value must be
        /// narrowed by the caller, because unboxing does no conversion.
        /// </summary>
        private static void SetMultiArea(object target, object value) {
            var typedValue = (Byte)value;
            ((DRVOSAddress)target).MultiArea = typedValue;
        }

        private static object GetMultiArea(object target) {
            var typedValue = ((DRVOSAddress)target).MultiArea;
            return typedValue;
        }

        private static void SetOffset(object target, object value) {
            var typedValue = (Byte)value;
            ((DRVOSAddress)target).Offset = typedValue;
        }

        private static object GetOffset(object target) {
            var typedValue = ((DRVOSAddress)target).Offset;
            return typedValue;
        }

        private static object CreateStringDataValue(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new StringDataValue();
        }

        /// <summary>
        /// No range check is made here, so a negative length such as -1 is stored exactly as given.
        /// </summary>
        private static void SetStringLength(object target, object value) {
            var typedValue = (Int32)value;
            ((StringDataValue)target).StringLength = typedValue;
        }

        private static object GetStringLength(object target) {
            var typedValue = ((StringDataValue)target).StringLength;
            return typedValue;
        }

        private static object CreateDeviceIdProxy(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new DeviceIdProxy();
        }

        /// <summary>
        /// DeviceIdProxy is used as a cast target here, which is why its own setter above can
        /// accept null.
        /// </summary>
        private static void SetDeviceIdProxyAddress(object target, object value) {
            var typedValue = (Int32)value;
            ((DeviceIdProxy)target).Address = typedValue;
        }

        private static object GetDeviceIdProxyAddress(object target) {
            var typedValue = ((DeviceIdProxy)target).Address;
            return typedValue;
        }

        /// <summary>
        /// RCFailure is constructed with an empty string array as its messages argument.
        /// SetRCFailureMessages can later replace it.
        /// </summary>
        private static object CreateRCFailure(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RCFailure(new string[0]);
        }

        /// <summary>
        /// The array reference is assigned as it is. A String[] passes, but an object[] holding
        /// strings throws InvalidCastException, because the array's runtime type is checked.
        /// </summary>
        private static void SetRCFailureMessages(object target, object value) {
            var typedValue = (String[])value;
            ((RCFailure)target).Messages = typedValue;
        }

        private static object GetRCFailureMessages(object target) {
            var typedValue = ((RCFailure)target).Messages;
            return typedValue;
        }

        private static object CreateModbusTcpIpInterfaceProxy(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new ModbusTcpIpInterfaceProxy();
        }

        /// <summary>
        /// The endpoint must already be a UDPSettingsProxy. No other settings object is converted.
        /// </summary>
        private static void SetModbusTcpIpEndPoint(object target, object value) {
            var typedValue = (UDPSettingsProxy)value;
            ((ModbusTcpIpInterfaceProxy)target).EndPoint = typedValue;
        }

        private static object GetModbusTcpIpEndPoint(object target) {
            var typedValue = ((ModbusTcpIpInterfaceProxy)target).EndPoint;
            return typedValue;
        }

        private static object CreateGraphicItemSpecification(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new GraphicItemSpecification();
        }

        /// <summary>
        /// OnCondition and BlinkCondition share the ECondition type, so the same boxed value can be
        /// passed to either setter.
        /// </summary>
        private static void SetGraphicItemOnCondition(object target, object value) {
            var typedValue = (ECondition)value;
            ((GraphicItemSpecification)target).OnCondition = typedValue;
        }

        private static object GetGraphicItemOnCondition(object target) {
            var typedValue = ((GraphicItemSpecification)target).OnCondition;
            return typedValue;
        }

        private static void SetGraphicItemBlinkCondition(object target, object value) {
            var typedValue = (ECondition)value;
            ((GraphicItemSpecification)target).BlinkCondition = typedValue;
        }

        private static object GetGraphicItemBlinkCondition(object target) {
            var typedValue = ((GraphicItemSpecification)target).BlinkCondition;
            return typedValue;
        }

        private static object CreateRpnOperatorParameterReference(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RpnOperatorParameterReference();
        }

        private static object CreateRpnOperatorDivision(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RpnOperatorDivision();
        }

        /// <summary>
        /// The instance starts with constructor defaults. RefreshTime and RefreshProgram are set
        /// through the pairs below.
        /// </summary>
        private static object CreateRVDRefresherItemSpecification(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new RVDRefresherItemSpecification();
        }

        /// <summary>
        /// The value needs to be a boxed UInt32. A value boxed as long, such as (object)1000L,
        /// throws InvalidCastException even though 1000 fits.
        /// </summary>
        private static void SetRVDRefreshTime(object target, object value) {
            var typedValue = (UInt32)value;
            ((RVDRefresherItemSpecification)target).RefreshTime = typedValue;
        }

        private static object GetRVDRefreshTime(object target) {
            var typedValue = ((RVDRefresherItemSpecification)target).RefreshTime;
            return typedValue;
        }

        private static void SetRVDRefreshProgram(object target, object value) {
            var typedValue = (EProgram)value;
            ((RVDRefresherItemSpecification)target).RefreshProgram = typedValue;
        }

        /// <summary>
        /// The program is returned boxed as EProgram, so unboxing it as an enum on the caller's
        /// side must use the same type.
        /// </summary>
        private static object GetRVDRefreshProgram(object target) {
            var typedValue = ((RVDRefresherItemSpecification)target).RefreshProgram;
            return typedValue;
        }

        /// <summary>
        /// DictionaryEntry resolves to a type in the imported namespaces, not
        /// System.Collections.DictionaryEntry. System.Collections is not imported, and that struct
        /// has no Entry property.
        /// </summary>
        private static object CreateDictionaryEntry(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new DictionaryEntry();
        }

        private static void SetDictionaryEntryText(object target, object value) {
            var typedValue = (String)value;
            ((DictionaryEntry)target).Entry = typedValue;
        }

        private static object GetDictionaryEntryText(object target) {
            var typedValue = ((DictionaryEntry)target).Entry;
            return typedValue;
        }

        /// <summary>
        /// An entry carries two index forms: this TypeCodeIndexProxy and a nullable legacy integer,
        /// each set independently.
        /// </summary>
        private static void SetDictionaryEntryIndexProxy(object target, object value) {
            var typedValue = (TypeCodeIndexProxy)value;
            ((DictionaryEntry)target).IndexProxy = typedValue;
        }

        private static object GetDictionaryEntryIndexProxy(object target) {
            var typedValue = ((DictionaryEntry)target).IndexProxy;
            return typedValue;
        }

        /// <summary>
        /// Null stores an entry with no legacy index, and (object)7 stores 7. A boxed long or short
        /// throws InvalidCastException.
        /// </summary>
        private static void SetDictionaryEntryIndexLegacy(object target, object value) {
            var typedValue = (Nullable<Int32>)value;
            ((DictionaryEntry)target).EntryIndexLegacy = typedValue;
        }

        /// <summary>
        /// The empty list is returned as object, so it must be cast back to
        /// List&lt;DictionaryEntry&gt;, or an interface it implements, before items can be added.
        /// </summary>
        private static object CreateDictionaryEntryList(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new List<DictionaryEntry>();
        }

        /// <summary>
        /// The configuration object starts with constructor defaults. Each flag below is then
        /// written individually.
        /// </summary>
        private static object CreateCompilerConfigurationCore(int[] arguments) {
            if (arguments == null || arguments.Length != 0) {
                return null;
            }
            return new CompilerConfigurationCore();
        }

        /// <summary>
        /// Every flag on CompilerConfigurationCore handled here is a nullable Boolean, so null is
        /// stored as a third state distinct from false.
        /// </summary>
        private static void SetUseRTCSheet(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).UseRTCSheet = typedValue;
        }

        /// <summary>
        /// A null flag returns a null object, not a boxed false. Unboxing that result with (bool)
        /// would throw NullReferenceException, so use (bool?) instead.
        /// </summary>
        private static object GetUseRTCSheet(object target) {
            var typedValue = ((CompilerConfigurationCore)target).UseRTCSheet;
            return typedValue;
        }

        private static void SetIgnoreModbusREV(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).IgnoreModbusREV = typedValue;
        }

        private static object GetIgnoreModbusREV(object target) {
            var typedValue = ((CompilerConfigurationCore)target).IgnoreModbusREV;
            return typedValue;
        }

        private static void SetIsThirdPartySimplifiedModel(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).IsThirdPartySimplifiedModel = typedValue;
        }

        private static object GetIsThirdPartySimplifiedModel(object target) {
            var typedValue = ((CompilerConfigurationCore)target).IsThirdPartySimplifiedModel;
            return typedValue;
        }

        /// <summary>
        /// RemoveParameters and RemoveRVD are separate nullable flags, so setting one to true does
        /// not affect the other.
        /// </summary>
        private static void SetRemoveParameters(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).RemoveParameters = typedValue;
        }

        private static object GetRemoveParameters(object target) {
            var typedValue = ((CompilerConfigurationCore)target).RemoveParameters;
            return typedValue;
        }

        private static void SetRemoveRVD(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).RemoveRVD = typedValue;
        }

        private static object GetRemoveRVD(object target) {
            var typedValue = ((CompilerConfigurationCore)target).RemoveRVD;
            return typedValue;
        }

        /// <summary>
        /// AreParametersFiltered and FilterLevel are independent properties. Setting a level does
        /// not set this flag.
        /// </summary>
        private static void SetAreParametersFiltered(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).AreParametersFiltered = typedValue;
        }

        private static object GetAreParametersFiltered(object target) {
            var typedValue = ((CompilerConfigurationCore)target).AreParametersFiltered;
            return typedValue;
        }

        /// <summary>
        /// Unboxing to int? accepts null or a boxed Int32. A level boxed as a byte or long throws
        /// InvalidCastException.
        /// </summary>
        private static void SetFilterLevel(object target, object value) {
            var typedValue = (Nullable<Int32>)value;
            ((CompilerConfigurationCore)target).FilterLevel = typedValue;
        }

        private static object GetFilterLevel(object target) {
            var typedValue = ((CompilerConfigurationCore)target).FilterLevel;
            return typedValue;
        }

        /// <summary>
        /// The same nullable rule applies: a boxed bool or null passes, while a boxed int such as 1
        /// throws.
        /// </summary>
        private static void SetForceCRMap(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).ForceCRMap = typedValue;
        }

        private static object GetForceCRMap(object target) {
            var typedValue = ((CompilerConfigurationCore)target).ForceCRMap;
            return typedValue;
        }

        /// <summary>
        /// The same nullable Boolean cast applies as for the other flags.
        /// </summary>
        private static void SetUseLightParameters(object target, object value) {
            var typedValue = (Nullable<Boolean>)value;
            ((CompilerConfigurationCore)target).UseLightParameters = typedValue;
        }
    }
}
