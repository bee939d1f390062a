/*
 * Provides typed get, set and create functions that work on plain object values for the engine's
 * network interface, parameter specification, program and operator types. Each getter casts its
 * target to the concrete class and returns the property boxed as object. Each setter casts both
 * the target and the value before assigning, so a target or value of the wrong type fails with a
 * cast exception instead of being converted. Each Create function builds a fresh instance only
 * when handed a non-null, empty argument array, and returns null otherwise. The functions keep no
 * state of their own and can be called in any order, as long as a target exists before its members
 * are set.
 */
namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    using System.Collections.Generic; 
    using Ixvoto.DataAcquisition.Engine;
    using Ixvoto.Common;
    using Ixvoto.Constants;
    using Ixvoto.DataAcquisition.Common;    
    using Ixvoto.DataAcquisition.Common.Interfaces;
    using Ixvoto.DataAcquisition.Engine.DataModels;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Engine.Proxies;

    /// <summary>
    /// An offline wrapper that simulates the reflection library.
    /// </summary>
    public static partial class BinarizationOfflineReflection
    {
        /// <summary>
        /// The target must be a NetworkInterfaceCore or a subclass of it; any other object throws
        /// InvalidCastException at the assignment.
        /// </summary>
        private static void SetGlobalPollingRate(object target, object value)
        {
            // Unboxing needs an exact boxed uint: a boxed uint 100 is stored, a boxed int 100
            // throws InvalidCastException, and a null value throws NullReferenceException.
            uint converted = (uint)value;
            ((NetworkInterfaceCore)target).GlobalPollingRate = converted;
        }
    
        /// <summary>
        /// The uint comes back boxed, so a caller reading it must unbox to uint, not to int or
        /// long, or the unbox throws.
        /// </summary>
        private static object GetGlobalPollingRate(object target)
        {
            uint result = ((NetworkInterfaceCore)target).GlobalPollingRate;
            return result;
        }
    
        /// <summary>
        /// Follows the same unboxing rule as SetGlobalPollingRate, so the retry count is accepted
        /// only as a boxed uint.
        /// </summary>
        private static void SetGlobalRetryCount(object target, object value)
        {
            uint converted = (uint)value;
            ((NetworkInterfaceCore)target).GlobalRetryCount = converted;
        }
    
        private static object GetGlobalRetryCount(object target)
        {
            uint result = ((NetworkInterfaceCore)target).GlobalRetryCount;
            return result;
        }
    
        /// <summary>
        /// Same boxed-uint rule for the no-link limit; the getter below hands it back boxed the
        /// same way.
        /// </summary>
        private static void SetGlobalNoLinkLimit(object target, object value)
        {
            uint converted = (uint)value;
            ((NetworkInterfaceCore)target).GlobalNoLinkLimit = converted;
        }
    
        private static object GetGlobalNoLinkLimit(object target)
        {
            uint result = ((NetworkInterfaceCore)target).GlobalNoLinkLimit;
            return result;
        }
    
        /// <summary>
        /// For reference-typed members like this one the cast lets null through, so null is
        /// assigned instead of throwing; only a non-null object of another type fails the cast.
        /// </summary>
        private static void SetNetworkInterfaceConfigurationArguments(object target, object value)
        {
            NetworkInterfaceConfigurationArguments converted = (NetworkInterfaceConfigurationArguments)value;
            ((NetworkInterfaceCore)target).NetworkInterfaceConfigurationArguments = converted;
        }
    
        private static object GetNetworkInterfaceConfigurationArguments(object target)
        {
            NetworkInterfaceConfigurationArguments result = ((NetworkInterfaceCore)target).NetworkInterfaceConfigurationArguments;
            return result;
        }
    
        /// <summary>
        /// Null passes the cast here too and is assigned to RegisteredDevices as is.
        /// </summary>
        private static void SetRegisteredDevices(object target, object value)
        {
            DeviceCollection converted = (DeviceCollection)value;
            ((NetworkInterfaceCore)target).RegisteredDevices = converted;
        }
    
        private static object GetRegisteredDevices(object target)
        {
            DeviceCollection result = ((NetworkInterfaceCore)target).RegisteredDevices;
            return result;
        }
    
        /// <summary>
        /// The int array carries constructor arguments, and only the empty case is handled: null or
        /// any non-empty array, such as new int[] { 3 }, yields null rather than an exception, so
        /// callers must check the result before using it.
        /// </summary>
        private static object CreateNetworkInterface(int[] arguments)
        {
            // Testing for null first keeps Length from being read on a null array.
            if (arguments == null || arguments.Length != 0) return null;
            return new NetworkInterface();
        }
    
        /// <summary>
        /// Same empty-argument rule; the dictionary is returned with no entries.
        /// </summary>
        private static object CreateIdentityCodeDataValueDictionary(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new SerializableDictionary<IdentityCode, DataValue>();
        }
    
        private static object CreateNumericDataValueStringDictionary(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new SerializableDictionary<NumericDataValue, string>();
        }
    
        /// <summary>
        /// The ParameterSpecification accessors begin here; each one casts its target to
        /// ParameterSpecification, and Id follows the boxed-uint rule.
        /// </summary>
        private static void SetParameterId(object target, object value)
        {
            uint converted = (uint)value;
            ((ParameterSpecification)target).Id = converted;
        }
    
        private static object GetParameterId(object target)
        {
            uint result = ((ParameterSpecification)target).Id;
            return result;
        }
    
        private static void SetParameterLabel(object target, object value)
        {
            string converted = (string)value;
            ((ParameterSpecification)target).Label = converted;
        }
    
        private static object GetParameterLabel(object target)
        {
            string result = ((ParameterSpecification)target).Label;
            return result;
        }
    
        private static void SetParameterDescription(object target, object value)
        {
            DictionaryEntry converted = (DictionaryEntry)value;
            ((ParameterSpecification)target).Description = converted;
        }
    
        private static object GetParameterDescription(object target)
        {
            DictionaryEntry result = ((ParameterSpecification)target).Description;
            return result;
        }
    
        private static void SetParameterResourceId(object target, object value)
        {
            ResourceIdProxy converted = (ResourceIdProxy)value;
            ((ParameterSpecification)target).ResourceId = converted;
        }
    
        private static object GetParameterResourceId(object target)
        {
            ResourceIdProxy result = ((ParameterSpecification)target).ResourceId;
            return result;
        }
    
        private static void SetParameterMeasurementUnitCondition(object target, object value)
        {
            ECondition converted = (ECondition)value;
            ((ParameterSpecification)target).MeasurementUnitConditionz = converted;
        }
    
        private static object GetParameterMeasurementUnitCondition(object target)
        {
            ECondition result = ((ParameterSpecification)target).MeasurementUnitConditionz;
            return result;
        }
    
        private static void SetParameterMeasurementUnitPreview(object target, object value)
        {
            string[] converted = (string[])value;
            ((ParameterSpecification)target).MeasurementUnitPreview = converted;
        }
    
        private static object GetParameterMeasurementUnitPreview(object target)
        {
            string[] result = ((ParameterSpecification)target).MeasurementUnitPreview;
            return result;
        }
    
        /// <summary>
        /// The int array is assigned as given, and null passes the cast.
        /// </summary>
        private static void SetParameterAccessClasses(object target, object value)
        {
            int[] converted = (int[])value;
            ((ParameterSpecification)target).AccessClasses = converted;
        }
    
        private static object GetParameterAccessClasses(object target)
        {
            int[] result = ((ParameterSpecification)target).AccessClasses;
            return result;
        }
    
        /// <summary>
        /// The mask is a ulong, so the value must be a boxed ulong; a boxed uint or long holding
        /// the same number throws InvalidCastException.
        /// </summary>
        private static void SetParameterGroupsMask(object target, object value)
        {
            ulong converted = (ulong)value;
            ((ParameterSpecification)target).GroupsMask = converted;
        }
    
        private static object GetParameterGroupsMask(object target)
        {
            ulong result = ((ParameterSpecification)target).GroupsMask;
            return result;
        }
    
        private static void SetParameterValueAccessCoordinates(object target, object value)
        {
            AccessCoordinates converted = (AccessCoordinates)value;
            ((ParameterSpecification)target).ValueAccessCoordinates = converted;
        }
    
        private static object GetParameterValueAccessCoordinates(object target)
        {
            AccessCoordinates result = ((ParameterSpecification)target).ValueAccessCoordinates;
            return result;
        }
    
        /// <summary>
        /// Casting to uint? accepts either null or a boxed uint: null clears the reference, a boxed
        /// uint 12 becomes 12, and a boxed int still throws.
        /// </summary>
        private static void SetParameterHigherLimitReference(object target, object value)
        {
            uint? converted = (uint?)value;
            ((ParameterSpecification)target).HigherLimitReference = converted;
        }
    
        /// <summary>
        /// Boxing a uint? with no value gives a null reference, and boxing one with a value gives a
        /// boxed uint, so callers can test for null and then unbox to uint.
        /// </summary>
        private static object GetParameterHigherLimitReference(object target)
        {
            uint? result = ((ParameterSpecification)target).HigherLimitReference;
            return result;
        }
    
        /// <summary>
        /// Like the other reference-typed setters, a null value is assigned as is.
        /// </summary>
        private static void SetParameterHigherLimit(object target, object value)
        {
            DataValue converted = (DataValue)value;
            ((ParameterSpecification)target).HigherLimit = converted;
        }
    
        private static object GetParameterHigherLimit(object target)
        {
            DataValue result = ((ParameterSpecification)target).HigherLimit;
            return result;
        }
    
        /// <summary>
        /// Same nullable rule as the higher limit reference: null or a boxed uint only.
        /// </summary>
        private static void SetParameterLowerLimitReference(object target, object value)
        {
            uint? converted = (uint?)value;
            ((ParameterSpecification)target).LowerLimitReference = converted;
        }
    
        private static object GetParameterLowerLimitReference(object target)
        {
            uint? result = ((ParameterSpecification)target).LowerLimitReference;
            return result;
        }
    
        private static void SetParameterLowerLimit(object target, object value)
        {
            DataValue converted = (DataValue)value;
            ((ParameterSpecification)target).LowerLimit = converted;
        }
    
        private static object GetParameterLowerLimit(object target)
        {
            DataValue result = ((ParameterSpecification)target).LowerLimit;
            return result;
        }
    
        private static void SetParameterProperties(object target, object value)
        {
            ParameterProperties converted = (ParameterProperties)value;
            ((ParameterSpecification)target).Properties = converted;
        }
    
        private static object GetParameterProperties(object target)
        {
            ParameterProperties result = ((ParameterSpecification)target).Properties;
            return result;
        }
    
        /// <summary>
        /// The array of default values is handed to the property as given, null included.
        /// </summary>
        private static void SetParameterDefaultValues(object target, object value)
        {
            DataValue[] converted = (DataValue[])value;
            ((ParameterSpecification)target).DefaultValues = converted;
        }
    
        private static object GetParameterDefaultValues(object target)
        {
            DataValue[] result = ((ParameterSpecification)target).DefaultValues;
            return result;
        }
    
        /// <summary>
        /// The value must be a SerializableDictionary with exactly DataValue keys and
        /// DictionaryEntry values; a dictionary with other generic arguments fails the cast even if
        /// its contents look alike.
        /// </summary>
        private static void SetParameterValueLookup(object target, object value)
        {
            SerializableDictionary<DataValue, DictionaryEntry> converted = (SerializableDictionary<DataValue, DictionaryEntry>)value;
            ((ParameterSpecification)target).ValueLookup = converted;
        }
    
        private static object GetParameterValueLookup(object target)
        {
            SerializableDictionary<DataValue, DictionaryEntry> result = ((ParameterSpecification)target).ValueLookup;
            return result;
        }
    
        /// <summary>
        /// Keys are IdentityCode and values int; like every factory here, it returns an empty
        /// instance or null.
        /// </summary>
        private static object CreateIdentityCodeIntDictionary(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new SerializableDictionary<IdentityCode, int>();
        }
    
        /// <summary>
        /// Produces a NumericParameterSpecification, the target type that the next three accessors
        /// cast to.
        /// </summary>
        private static object CreateNumericParameterSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new NumericParameterSpecification();
        }
    
        /// <summary>
        /// The target must be a NumericParameterSpecification, and the value must cast to
        /// ECondition.
        /// </summary>
        private static void SetMultiplicatorCondition2(object target, object value)
        {
            ECondition converted = (ECondition)value;
            ((NumericParameterSpecification)target).MultiplicatorCondition = converted;
        }
    
        private static object GetMultiplicatorCondition(object target)
        {
            ECondition result = ((NumericParameterSpecification)target).MultiplicatorCondition;
            return result;
        }
    
        private static void SetValueMultiplicatorLegacy2(object target, object value)
        {
            // The value must be a boxed sbyte; a boxed int such as -2 throws InvalidCastException
            // even though -2 fits in an sbyte.
            sbyte converted = (sbyte)value;
            ((NumericParameterSpecification)target).ValueMultiplicatorLegacy = converted;
        }
    
        /// <summary>
        /// The RPN operator, flow, address, rule and device factories that follow take no
        /// constructor arguments and all apply the same empty-array check.
        /// </summary>
        private static object CreateRpnOperatorXor(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new RpnOperatorXor();
        }
    
        private static object CreateIdentityCodeCollection(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new IdentityCodeCollection();
        }
    
        private static object CreateRpnOperatorFirmwareRevision(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new RpnOperatorFirmwareRevision();
        }
    
        private static object CreateFlowTerminate(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new FlowTerminate();
        }
    
        private static object CreatePhysicalAddress(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new PhysicalAddress();
        }
    
        private static object CreateMicronetFamilyRule(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new MicronetFamilyRule();
        }
    
        private static object CreateRpnOperatorEquals(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new RpnOperatorEquals();
        }
    
        private static object CreateDevice(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new Device();
        }
    
        private static object CreateStringWriteArgumentSpecification(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new StringWriteArgumentSpecification();
        }
    
        /// <summary>
        /// Creates the empty list type that SetListOfAccessCoordinates casts to, so a list built
        /// here can be filled and then assigned to an RpnOperatorCreateValue.
        /// </summary>
        private static object CreateRpnOperatorAccessCoordinatesList(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new List<RpnOperatorAccessCoordinates>();
        }
    
        private static object CreateRpnOperatorCreateValue(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new RpnOperatorCreateValue();
        }
    
        /// <summary>
        /// The value must be a List&lt;RpnOperatorAccessCoordinates&gt; or derive from it; an array
        /// or another IList of the same elements fails the cast, and null is assigned as is.
        /// </summary>
        private static void SetListOfAccessCoordinates(object target, object value)
        {
            List<RpnOperatorAccessCoordinates> converted = (List<RpnOperatorAccessCoordinates>)value;
            ((RpnOperatorCreateValue)target).ListOfAccessCoordinates = converted;
        }
    
        private static object GetListOfAccessCoordinates(object target)
        {
            List<RpnOperatorAccessCoordinates> result = ((RpnOperatorCreateValue)target).ListOfAccessCoordinates;
            return result;
        }
    
        /// <summary>
        /// The EProgram accessors follow; an empty List&lt;ECondition&gt; from CreateEConditionList
        /// matches the type that SetConditionList casts to.
        /// </summary>
        private static object CreateEProgram(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new EProgram();
        }
    
        private static void SetConditionList(object target, object value)
        {
            List<ECondition> converted = (List<ECondition>)value;
            ((EProgram)target).ConditionList = converted;
        }
    
        private static object GetConditionList(object target)
        {
            List<ECondition> result = ((EProgram)target).ConditionList;
            return result;
        }
    
        /// <summary>
        /// Both iteration and call-stack limits are plain int and must arrive as boxed int; a boxed
        /// uint or long of the same size throws InvalidCastException.
        /// </summary>
        private static void SetIterationsSafetyCamp(object target, object value)
        {
            int converted = (int)value;
            ((EProgram)target).IterationsSafetyCamp = converted;
        }
    
        private static object GetIterationsSafetyCamp(object target)
        {
            int result = ((EProgram)target).IterationsSafetyCamp;
            return result;
        }
    
        /// <summary>
        /// Same boxed-int rule as the iterations limit; the getter below returns the int boxed.
        /// </summary>
        private static void SetCallStackSafetyCap(object target, object value)
        {
            int converted = (int)value;
            ((EProgram)target).CallStackSafetyCap = converted;
        }
    
        private static object GetCallStackSafetyCap(object target)
        {
            int result = ((EProgram)target).CallStackSafetyCap;
            return result;
        }
    
        /// <summary>
        /// Returns an empty condition list only for an empty argument array, and null for any other
        /// argument array.
        /// </summary>
        private static object CreateEConditionList(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new List<ECondition>();
        }
    
        private static object CreateAuxiliaryBody(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new AuxiliaryBody();
        }
    
        private static object CreateBlackboardBinarizationList(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new BlackboardBinarizationList();
        }
    
        /// <summary>
        /// The dictionary maps uint keys to NetworkInterface objects and starts empty; a null or
        /// non-empty argument array yields null instead.
        /// </summary>
        private static object CreateNetworkInterfaceDictionary(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new Dictionary<uint, NetworkInterface>();
        }
    
        /// <summary>
        /// The last factory follows the same rule: a new operator for an empty array, null for
        /// anything else.
        /// </summary>
        private static object CreateRpnOperatorGreaterThan(int[] arguments)
        {
            if (arguments == null || arguments.Length != 0) return null;
            return new RpnOperatorGreaterThan();
        }
    }
}
