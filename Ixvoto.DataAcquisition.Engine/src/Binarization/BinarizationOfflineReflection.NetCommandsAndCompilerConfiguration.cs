/*
 * Gives untyped access to a set of configuration, command, proxy, rule and detection types, so a
 * caller holding only object references can create instances and read or write their properties.
 * Each getter casts target to its concrete type, reads one property and boxes the result into
 * object. Each setter unboxes or casts value to the property's declared type and assigns it. Each
 * Create method builds an instance with its parameterless constructor only when handed an empty
 * argument array. All methods are static, hold no state and can be called in any order.
 */
namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {
        /// <summary>
        /// Boxing a Nullable&lt;bool&gt; gives null when it has no value and a boxed bool when it
        /// has one, so callers get null, true or false, never a boxed empty struct. For example, an
        /// unset UseLightParameters comes back as a null object.
        /// </summary>
        static object GetUseLightParameters(object target)
        {
            // Casting a null target succeeds, but reading the property then throws
            // NullReferenceException. A target of any other type throws InvalidCastException at
            // the cast.
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).UseLightParameters;
            return result;
        }
        static void SetUseLightParameters2(object target, object value)
        {
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingProgressive = converted;
        }
        static object GetIgnoreMissingProgressive(object target)
        {
            // Returning the boxed value lets the matching setter take it straight back: passing
            // this result to a setter that unboxes to bool? restores the same state, including the
            // unset case, because a null object unboxes to a bool? with no value.
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingProgressive;
            return result;
        }
        static void SetIgnoreMissingGroups(object target, object value)
        {
            // Unboxing to bool? accepts null, which clears the flag, or a boxed bool. Any other
            // boxed type, such as an int 1, throws InvalidCastException because unboxing never
            // converts between types.
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingGroups = converted;
        }
        static object GetIgnoreMissingGroups(object target)
        {
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingGroups;
            return result;
        }
        static void SetIgnoreMissingProperties(object target, object value)
        {
            // Passing null here leaves IgnoreMissingProperties with no value, which is distinct
            // from false; callers that need to turn the option off explicitly must pass a boxed
            // false.
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingProperties = converted;
        }
        static object GetIgnoreMissingProperties(object target)
        {
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).IgnoreMissingProperties;
            return result;
        }
        static void SetUseLegacyCustomAuthentication(object target, object value)
        {
            // The same rule applies: a boxed bool or null is accepted, and a boxed string such as
            // "true" throws InvalidCastException rather than being parsed.
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).UseLegacyCustomAuthentication = converted;
        }
        static object GetUseLegacyCustomAuthentication(object target)
        {
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).UseLegacyCustomAuthentication;
            return result;
        }
        static void SetFixTimeParametersMadness(object target, object value)
        {
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).FixTimeParametersMadness = converted;
        }
        static object GetFixTimeParametersMadness(object target)
        {
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).FixTimeParametersMadness;
            return result;
        }
        static void SetAllowMultipleResourceID(object target, object value)
        {
            System.Nullable<bool> converted = (System.Nullable<bool>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).AllowMultipleResourceID = converted;
        }
        static object GetAllowMultipleResourceID(object target)
        {
            System.Nullable<bool> result = ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerConfigurationCore)target).AllowMultipleResourceID;
            return result;
        }
        /// <summary>
        /// Construction is supported only with no arguments. A null array, or any array with
        /// elements such as new[] { 0 }, returns null instead of throwing, so callers must check
        /// for null to learn that no instance was built. An empty array returns a fresh
        /// NetCommandSpecification.
        /// </summary>
        static object CreateNetCommandSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification();
        }
        static void SetCommandId(object target, object value)
        {
            // Unboxing to uint needs a boxed uint exactly. A boxed int 5 throws
            // InvalidCastException even though 5 fits, a boxed 5u works, and a null value throws
            // NullReferenceException because uint cannot hold null.
            uint converted = (uint)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Id = converted;
        }
        static object GetCommandId(object target)
        {
            // Each call boxes the uint into a new object, so two reads of the same Id are equal by
            // value but are not the same reference.
            uint result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Id;
            return result;
        }
        static void SetCommandLabel(object target, object value)
        {
            // A reference cast lets null through, so Label can be set to null this way. A
            // non-string value such as a boxed int throws InvalidCastException.
            string converted = (string)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Label = converted;
        }
        static object GetCommandLabel(object target)
        {
            string result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Label;
            return result;
        }
        static void SetCommandsSequence(object target, object value)
        {
            // The cast needs a List<string> or a type derived from it. A string[] or a
            // List<object> holding only strings still throws InvalidCastException, because no
            // conversion is done. A null value is accepted and assigned.
            System.Collections.Generic.List<string> converted = (System.Collections.Generic.List<string>)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).CommandsSequence = converted;
        }
        static object GetCommandsSequence(object target)
        {
            System.Collections.Generic.List<string> result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).CommandsSequence;
            return result;
        }
        static void SetExistenceCondition(object target, object value)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.ECondition converted = (Ixvoto.DataAcquisition.Engine.Drivers.ECondition)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).ExistenceCondition = converted;
        }
        static object GetExistenceCondition(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.ECondition result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).ExistenceCondition;
            return result;
        }
        static void SetCommandDescription(object target, object value)
        {
            // DictionaryEntry here is the Drivers type named in full, so the cast does not match a
            // System.Collections.DictionaryEntry. Passing one of those throws
            // InvalidCastException.
            Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry converted = (Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Description = converted;
        }
        static object GetCommandDescription(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).Description;
            return result;
        }
        static void SetResourceId(object target, object value)
        {
            // A null value passes the reference cast and is stored as the ResourceId, so readers
            // of the property must allow for null.
            Ixvoto.DataAcquisition.Engine.Proxies.ResourceIdProxy converted = (Ixvoto.DataAcquisition.Engine.Proxies.ResourceIdProxy)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).ResourceId = converted;
        }
        static object GetResourceId(object target)
        {
            Ixvoto.DataAcquisition.Engine.Proxies.ResourceIdProxy result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).ResourceId;
            return result;
        }
        static void SetCompatibleWith(object target, object value)
        {
            Ixvoto.DataAcquisition.Common.Tool converted = (Ixvoto.DataAcquisition.Common.Tool)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).CompatibleWith = converted;
        }
        static object GetCompatibleWith(object target)
        {
            Ixvoto.DataAcquisition.Common.Tool result = ((Ixvoto.DataAcquisition.Engine.Drivers.NetCommandSpecification)target).CompatibleWith;
            return result;
        }
        /// <summary>
        /// Uses the same empty-array rule as the other factories. new int[0] yields a new
        /// RpnOperatorOr, while null or a non-empty array yields null.
        /// </summary>
        static object CreateRpnOperatorOr(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorOr();
        }
        static object CreateDalvatoModbusFamilyRule(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.DalvatoModbusFamilyRule();
        }
        static object CreateResourceDataValue(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.DataModels.ResourceDataValue();
        }
        static void SetSerializedDataValue(object target, object value)
        {
            // The serializer object is assigned as given. Getting it back through
            // GetSerializedDataValue returns whatever the property then holds.
            Ixvoto.DataAcquisition.Engine.DataModels.DataValueBlackboardSerializer converted = (Ixvoto.DataAcquisition.Engine.DataModels.DataValueBlackboardSerializer)value;
            ((Ixvoto.DataAcquisition.Engine.DataModels.ResourceDataValue)target).SerializedDataValue = converted;
        }
        static object GetSerializedDataValue(object target)
        {
            Ixvoto.DataAcquisition.Engine.DataModels.DataValueBlackboardSerializer result = ((Ixvoto.DataAcquisition.Engine.DataModels.ResourceDataValue)target).SerializedDataValue;
            return result;
        }
        static object CreateSMInterfaceProxy(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Proxies.SMInterfaceProxy();
        }
        static void SetPortSettingProxy(object target, object value)
        {
            // A FullSerialPortSettingsProxy built and filled elsewhere is attached to an
            // SMInterfaceProxy here. So the usual order is to create the SMInterfaceProxy with
            // CreateSMInterfaceProxy, then set this property and InterfaceAddress.
            Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy converted = (Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.SMInterfaceProxy)target).PortSettingProxy = converted;
        }
        static object GetPortSettingProxy(object target)
        {
            Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy result = ((Ixvoto.DataAcquisition.Engine.Proxies.SMInterfaceProxy)target).PortSettingProxy;
            return result;
        }
        static void SetInterfaceAddress(object target, object value)
        {
            // Unboxing needs a boxed byte, so values are limited to 0 through 255. A boxed int 1
            // throws InvalidCastException even though it fits in a byte, and null throws
            // NullReferenceException.
            byte converted = (byte)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.SMInterfaceProxy)target).InterfaceAddress = converted;
        }
        static object GetInterfaceAddress(object target)
        {
            byte result = ((Ixvoto.DataAcquisition.Engine.Proxies.SMInterfaceProxy)target).InterfaceAddress;
            return result;
        }
        static object CreateRpnVariableGet(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableGet();
        }
        static object CreateRpnOperatorFirmwareVersion(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorFirmwareVersion();
        }
        static object CreateEProgramDetectionRule(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.EProgramDetectionRule();
        }
        static void SetMemoryAddress(object target, object value)
        {
            // The value must be exactly the MemoryAddress type, or a derived type if MemoryAddress
            // is a class. Anything else throws InvalidCastException at this cast before the target
            // is touched.
            Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress converted = (Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.EProgramDetectionRule)target).MemoryAddress = converted;
        }
        static object GetMemoryAddress2(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress result = ((Ixvoto.DataAcquisition.Engine.Drivers.EProgramDetectionRule)target).MemoryAddress;
            return result;
        }
        static void SetDetectionProgram(object target, object value)
        {
            // The value is cast to EProgram and stored in the rule's Program property, paired with
            // the MemoryAddress set through SetMemoryAddress on the same EProgramDetectionRule.
            Ixvoto.DataAcquisition.Engine.Drivers.EProgram converted = (Ixvoto.DataAcquisition.Engine.Drivers.EProgram)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.EProgramDetectionRule)target).Program = converted;
        }
        static object GetDetectionProgram(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.EProgram result = ((Ixvoto.DataAcquisition.Engine.Drivers.EProgramDetectionRule)target).Program;
            return result;
        }
        static object CreateDeviceCollection(int[] arguments)
        {
            // DeviceCollection is not written in full, so it resolves through the enclosing
            // namespaces, starting with Ixvoto.DataAcquisition.Engine.Binarization.
            if (arguments == null || arguments.Length != 0) return null; else return new DeviceCollection();
        }
        static object CreateUDPSettingsProxy(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy();
        }
        static void SetIpAddressBytes(object target, object value)
        {
            // No length or content check is made here. A four-element array and a sixteen-element
            // array are both assigned, and a null array is accepted.
            byte[] converted = (byte[])value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).IpAddressBytes = converted;
        }
        static object GetIpAddressBytes(object target)
        {
            byte[] result = ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).IpAddressBytes;
            return result;
        }
        static void SetRenvoraPort(object target, object value)
        {
            // Only a boxed ushort unboxes here, so ports run from 0 to 65535. A boxed (ushort)1000
            // works, a boxed int 1000 throws InvalidCastException, and a negative or larger int
            // cannot be passed at all.
            ushort converted = (ushort)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).RenvoraPort = converted;
        }
        static object GetRenvoraPort(object target)
        {
            ushort result = ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).RenvoraPort;
            return result;
        }
        static void SetTransparentPort(object target, object value)
        {
            // This setter follows the same ushort boxing rule as RenvoraPort.
            ushort converted = (ushort)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).TransparentPort = converted;
        }
        static object GetTransparentPort(object target)
        {
            // The port is boxed as ushort, so a caller that unboxes the result as int gets
            // InvalidCastException and must unbox as ushort first.
            ushort result = ((Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)target).TransparentPort;
            return result;
        }
        static object CreateMicronetNetworkCoordinates(int[] arguments)
        {
            // Uses the empty-array rule: only new int[0] produces a MicronetNetworkCoordinates,
            // and other input returns null.
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.ProtocolCodecs.MicronetNetworkCoordinates();
        }
        static void SetSenderAddress(object target, object value)
        {
            // SenderAddress takes the full uint range, 0 through 4294967295, but only from a boxed
            // uint. A boxed long or int throws InvalidCastException.
            uint converted = (uint)value;
            ((Ixvoto.DataAcquisition.Engine.ProtocolCodecs.MicronetNetworkCoordinates)target).SenderAddress = converted;
        }
        static object GetSenderAddress(object target)
        {
            uint result = ((Ixvoto.DataAcquisition.Engine.ProtocolCodecs.MicronetNetworkCoordinates)target).SenderAddress;
            return result;
        }
        static object CreateDalvatoModbusPolyRule(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.DalvatoModbusPolyRule();
        }
        static object CreateDetectionSequence(int[] arguments)
        {
            // A new DetectionSequence is returned only for an empty array. Its SequenceType can
            // then be set through SetSequenceType.
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequence();
        }
        static void SetSequenceType(object target, object value)
        {
            // The value must match DetectionSequenceType's own type. A caller passing a number
            // instead of that type risks InvalidCastException unless the runtime accepts it as the
            // same underlying value.
            Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequenceType converted = (Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequenceType)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequence)target).SequenceType = converted;
        }
        static object GetSequenceType(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequenceType result = ((Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequence)target).SequenceType;
            return result;
        }
        static object CreateBooleanResourceSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.BooleanResourceSpecification();
        }
        static object CreateVirtualLanAdapterProxy(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Proxies.VirtualLanAdapterProxy();
        }
        static void SetEndPoint(object target, object value)
        {
            // The endpoint is a UDPSettingsProxy, so the UDP accessors compose with this one.
            // Create it with CreateUDPSettingsProxy, fill IpAddressBytes and the ports, then pass
            // it here to attach it to a VirtualLanAdapterProxy.
            Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy converted = (Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.VirtualLanAdapterProxy)target).EndPoint = converted;
        }
        static object GetEndPoint(object target)
        {
            // The returned object is the UDPSettingsProxy held by the adapter, or null if none was
            // set. Its ports can then be read with GetRenvoraPort and GetTransparentPort.
            Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy result = ((Ixvoto.DataAcquisition.Engine.Proxies.VirtualLanAdapterProxy)target).EndPoint;
            return result;
        }
        static object CreateRpnOperatorSubtraction(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorSubtraction();
        }
        static object CreateRpnOperatorRecordAccessCoordinates(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorRecordAccessCoordinates();
        }
        static object CreateNumericResourceSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.NumericResourceSpecification();
        }
        static void SetMultiplicatorCondition(object target, object value)
        {
            // The same ECondition type is used for NetCommandSpecification.ExistenceCondition, so
            // a value read through GetExistenceCondition can be passed here unchanged.
            Ixvoto.DataAcquisition.Engine.Drivers.ECondition converted = (Ixvoto.DataAcquisition.Engine.Drivers.ECondition)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NumericResourceSpecification)target).MultiplicatorCondition = converted;
        }
        /// <summary>
        /// The name ends in 2 but, by the code, it reads the MultiplicatorCondition property of a
        /// NumericResourceSpecification.
        /// </summary>
        static object GetMultiplicatorCondition2(object target)
        {
            Ixvoto.DataAcquisition.Engine.Drivers.ECondition result = ((Ixvoto.DataAcquisition.Engine.Drivers.NumericResourceSpecification)target).MultiplicatorCondition;
            return result;
        }
        static void SetValueMultiplicatorLegacy(object target, object value)
        {
            // Unboxing needs a boxed sbyte, which limits the value to -128 through 127. A boxed
            // (sbyte)-3 works, a boxed int -3 throws InvalidCastException, and null throws
            // NullReferenceException.
            sbyte converted = (sbyte)value;
            ((Ixvoto.DataAcquisition.Engine.Drivers.NumericResourceSpecification)target).ValueMultiplicatorLegacy = converted;
        }
        static object GetValueMultiplicatorLegacy(object target)
        {
            // Boxing keeps the sbyte type, so callers must unbox as sbyte and then widen, for
            // example to int, to get a negative value such as -3 back intact.
            sbyte result = ((Ixvoto.DataAcquisition.Engine.Drivers.NumericResourceSpecification)target).ValueMultiplicatorLegacy;
            return result;
        }
        static object CreateRpnOperatorPhysicalAccessCoordinates(int[] arguments)
        {
            // Like every factory here, it returns null rather than throwing when arguments is null
            // or non-empty.
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorPhysicalAccessCoordinates();
        }
        static object CreateASCIIIdentityCode(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.ASCIIIdentityCode();
        }
        /// <summary>
        /// The factory builds a BackgroundItemSpecification with its parameterless constructor only
        /// for an empty array, the same rule as every other Create method.
        /// </summary>
        static object CreateBackgroundItemSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null; else return new Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification();
        }
    }
}
