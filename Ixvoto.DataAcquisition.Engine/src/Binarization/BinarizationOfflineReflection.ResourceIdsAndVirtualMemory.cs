/*
 * Builds objects and reads or writes single properties through untyped entry points. Each factory
 * takes an Int32[] of array lengths and returns null unless that array has the expected length:
 * empty for plain objects and dictionaries, and exactly one length for the IdentityCode array.
 * Each setter casts its Object target to the declaring type, casts or unboxes the Object value to
 * the property type, and assigns it. Each getter casts the target, reads the property and returns
 * it as Object, which boxes value-type results. The methods share no state, so they can be called
 * in any order.
 */
using System;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Remotization;
using Ixvoto.DataAcquisition.Engine;
using System.IO.Ports;
using System.Collections.Generic;
using Ixvoto.Constants;


namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {

        /// <summary>
        /// Factory rule used throughout this class: a plain object needs an empty dimensions array,
        /// and a null or non-empty array returns null instead of throwing. For example, new
        /// Int32[0] yields a new MicronetPolyRule, while null or { 2 } yields null, so callers must
        /// treat null as a shape mismatch.
        /// </summary>
        private static Object CreateMicronetPolyRule(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new MicronetPolyRule();
        }


        /// <summary>
        /// Follows the same zero-dimension rule as the other scalar factories, so a caller that
        /// passes array lengths for a non-array type gets null back.
        /// </summary>
        private static Object CreateRpnOperatorLessThan(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnOperatorLessThan();
        }


        /// <summary>
        /// Setter pattern: both casts are direct, so a target that is not an IdentityCode throws
        /// InvalidCastException. A null value is accepted because Byte[] is a reference type and is
        /// assigned as is.
        /// </summary>
        private static void SetIdentityCodeAsBytes(Object target, Object value)
        {

            var propertyValue = (Byte[])value;

            ((IdentityCode)target).AsBytes = propertyValue;
        }


        /// <summary>
        /// The property value is returned as it is; this method makes no copy of the array.
        /// </summary>
        private static Object GetIdentityCodeAsBytes(Object target)
        {
            var propertyValue = ((IdentityCode)target).AsBytes;

            return propertyValue;
        }


        private static void SetIdentityCodeClass(Object target, Object value)
        {

            var propertyValue = (IdentityCodeClass)value;

            ((IdentityCode)target).IdentityCodeClass  = propertyValue;
        }


        /// <summary>
        /// Returns the stored IdentityCodeClass typed as Object; if that type is a value type, the
        /// result is a boxed copy.
        /// </summary>
        private static Object GetIdentityCodeClass(Object target)
        {
            var propertyValue = ((IdentityCode)target).IdentityCodeClass ;

            return propertyValue;
        }


        /// <summary>
        /// This is the only factory here that takes one dimension, which becomes the array length.
        /// For example, { 3 } gives an IdentityCode[3] with default elements, while { } or { 2, 2 }
        /// gives null. A negative length such as { -1 } throws when the array is allocated.
        /// </summary>
        private static Object CreateIdentityCodeArray(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 1) return null;
            else
                return new IdentityCode[dimensions[0]];
        }


        /// <summary>
        /// Creates a BinaryIdentityCode with no dimensions; any non-empty dimensions array is
        /// treated as a mismatch and returns null.
        /// </summary>
        private static Object CreateBinaryIdentityCode(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new BinaryIdentityCode();
        }


        private static Object CreateCpbMicronetTargetAddress(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new CpbMicronetTargetAddress();
        }


        private static Object CreateRpnOperatorMultiplication(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnOperatorMultiplication();
        }


        private static Object CreateRpnOperatorFirmwarePolicarbonate(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnOperatorFirmwarePolicarbonate();
        }


        private static Object CreateRpnOperatorClientReference(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnOperatorClientReference();
        }


        /// <summary>
        /// A null value passes the String cast and sets Label to null; only a non-string value
        /// throws.
        /// </summary>
        private static void SetFlowItemLabel(Object target, Object value)
        {

            var propertyValue = (String)value;

            ((FlowItem)target).Label = propertyValue;
        }


        /// <summary>
        /// Returns Label unchanged, including null if it was never set.
        /// </summary>
        private static Object GetFlowItemLabel(Object target)
        {
            var propertyValue = ((FlowItem)target).Label;

            return propertyValue;
        }


        private static Object CreateFlowGoSub(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new FlowGoSub();
        }


        /// <summary>
        /// Returns the new item as Object, under the same empty-dimensions rule as the other scalar
        /// factories.
        /// </summary>
        private static Object CreateBlackboardBinarizationItem(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return (new BlackboardBinarizationItem() as BlackboardBinarizationItem);
        }


        /// <summary>
        /// The cast target must be a BlackboardBinarizationItem and the value a
        /// ResourceCoordinatesProxy or null; anything else throws InvalidCastException before the
        /// assignment.
        /// </summary>
        private static void SetBlackboardResourceCoordinatesProxy(Object target, Object value)
        {

            var propertyValue = (ResourceCoordinatesProxy)value;

            ((BlackboardBinarizationItem)target).ResourceCooridnatesProxy = propertyValue;
        }


        private static Object GetBlackboardResourceCoordinatesProxy(Object target)
        {
            var propertyValue = ((BlackboardBinarizationItem)target).ResourceCooridnatesProxy;

            return propertyValue;
        }


        /// <summary>
        /// The same cast rules apply to the ResourceDataValue property of the same item type.
        /// </summary>
        private static void SetBlackboardResourceDataValue(Object target, Object value)
        {

            var propertyValue = (ResourceDataValue)value;

            ((BlackboardBinarizationItem)target).ResourceDataValue = propertyValue;
        }


        private static Object GetBlackboardResourceDataValue(Object target)
        {
            var propertyValue = ((BlackboardBinarizationItem)target).ResourceDataValue;

            return propertyValue;
        }


        private static Object CreateBasicSerialPortSettingsProxy(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new BasicSerialPortSettingsProxy();
        }


        /// <summary>
        /// Unboxing needs a boxed Int32 of exactly that type. For example, (object)9600 works, but
        /// (object)9600L or a boxed Int16 throws InvalidCastException, and so does a null value.
        /// </summary>
        private static void SetBasicSerialPortBaudRate(Object target, Object value)
        {

            var propertyValue = (Int32)value;

            ((BasicSerialPortSettingsProxy)target).BaudRate = propertyValue;
        }


        /// <summary>
        /// BaudRate is boxed on return, so the caller gets a copy that does not track later changes
        /// to the proxy.
        /// </summary>
        private static Object GetBasicSerialPortBaudRate(Object target)
        {
            var propertyValue = ((BasicSerialPortSettingsProxy)target).BaudRate;

            return propertyValue;
        }


        private static Object CreateFullSerialPortSettingsProxy(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new FullSerialPortSettingsProxy();
        }


        /// <summary>
        /// A boxed Parity unboxes directly. The runtime also accepts a boxed value of the enum's
        /// underlying integer type, while null throws.
        /// </summary>
        private static void SetFullSerialPortParity(Object target, Object value)
        {

            var propertyValue = (Parity)value;

            ((FullSerialPortSettingsProxy)target).Parity = propertyValue;
        }


        private static Object GetFullSerialPortParity(Object target)
        {
            var propertyValue = ((FullSerialPortSettingsProxy)target).Parity;

            return propertyValue;
        }


        /// <summary>
        /// StopBits follows the same enum unboxing rule as Parity.
        /// </summary>
        private static void SetFullSerialPortStopBits(Object target, Object value)
        {

            var propertyValue = (StopBits)value;

            ((FullSerialPortSettingsProxy)target).StopBits  = propertyValue;
        }


        private static Object GetFullSerialPortStopBits(Object target)
        {
            var propertyValue = ((FullSerialPortSettingsProxy)target).StopBits ;

            return propertyValue;
        }


        /// <summary>
        /// DataBits has the same strict Int32 unboxing rule as BaudRate.
        /// </summary>
        private static void SetFullSerialPortDataBits(Object target, Object value)
        {

            var propertyValue = (Int32)value;

            ((FullSerialPortSettingsProxy)target).DataBits  = propertyValue;
        }


        private static Object GetFullSerialPortDataBits(Object target)
        {
            var propertyValue = ((FullSerialPortSettingsProxy)target).DataBits ;

            return propertyValue;
        }


        /// <summary>
        /// The factory name drops the underscore used in the ModbusRegisterAddress_H10H03 type name
        /// it constructs.
        /// </summary>
        private static Object CreateModbusRegisterAddressH10H03(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new ModbusRegisterAddress_H10H03();
        }


        private static Object CreateRpnValue(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnValue();
        }


        /// <summary>
        /// The value may be any object whose runtime type is DataValue or derives from it, or null;
        /// other types throw.
        /// </summary>
        private static void SetRpnValueDataValue(Object target, Object value)
        {

            var propertyValue = (DataValue)value;

            ((RpnValue)target).DataValue = propertyValue;
        }


        private static Object GetRpnValueDataValue(Object target)
        {
            var propertyValue = ((RpnValue)target).DataValue;

            return propertyValue;
        }


        private static Object CreateECondition(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new ECondition();
        }


        /// <summary>
        /// Expression takes an RpnItemList, or null, through a reference cast; no item inside the
        /// list is checked here.
        /// </summary>
        private static void SetEConditionExpression(Object target, Object value)
        {

            var propertyValue = (RpnItemList)value;

            ((ECondition)target).Expression = propertyValue;
        }


        private static Object GetEConditionExpression(Object target)
        {
            var propertyValue = ((ECondition)target).Expression;

            return propertyValue;
        }


        /// <summary>
        /// The String[] reference is stored as is, so later changes made by the caller to that
        /// array show through Labels.
        /// </summary>
        private static void SetEConditionLabels(Object target, Object value)
        {

            var propertyValue = (String[])value;

            ((ECondition)target).Labels = propertyValue;
        }


        private static Object GetEConditionLabels(Object target)
        {
            var propertyValue = ((ECondition)target).Labels;

            return propertyValue;
        }


        /// <summary>
        /// The target may be a DataValue or any derived instance, because the cast accepts
        /// subclasses as well as the base type.
        /// </summary>
        private static void SetDataValueRawBytes(Object target, Object value)
        {

            var propertyValue = (Byte[])value;

            ((DataValue)target).RawBytes = propertyValue;
        }


        private static Object GetDataValueRawBytes(Object target)
        {
            var propertyValue = ((DataValue)target).RawBytes;

            return propertyValue;
        }


        /// <summary>
        /// Creates a BooleanDataValue with no arguments, under the same empty-dimensions rule.
        /// </summary>
        private static Object CreateBooleanDataValue(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new BooleanDataValue();
        }


        private static Object CreateResourceIdProxy(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new ResourceIdProxy();
        }


        /// <summary>
        /// TypeCode is a String property on ResourceIdProxy, so null is accepted here as well.
        /// </summary>
        private static void SetResourceIdTypeCode(Object target, Object value)
        {

            var propertyValue = (String)value;

            ((ResourceIdProxy)target).TypeCode = propertyValue;
        }


        private static Object GetResourceIdTypeCode(Object target)
        {
            var propertyValue = ((ResourceIdProxy)target).TypeCode;

            return propertyValue;
        }


        /// <summary>
        /// Casting to Nullable&lt;Int32&gt; maps a null value to an empty nullable and a boxed
        /// Int32 to one with that value. Any other boxed type, such as a boxed Int64, throws
        /// InvalidCastException.
        /// </summary>
        private static void SetResourceIdTypeCodeIndexLegacy(Object target, Object value)
        {

            var propertyValue = (Nullable<Int32>)value;

            ((ResourceIdProxy)target).TypeCodeIndexLegacy = propertyValue;
        }


        /// <summary>
        /// Uses the same nullable unboxing rule as TypeCodeIndexLegacy.
        /// </summary>
        private static void SetResourceIdTiebreaker(Object target, Object value)
        {

            var propertyValue = (Nullable<Int32>)value;

            ((ResourceIdProxy)target).Tiebreaker = propertyValue;
        }


        /// <summary>
        /// Boxing an empty Nullable&lt;Int32&gt; gives null, and one with a value gives a boxed
        /// Int32. For example, a Tiebreaker of 4 comes back as (object)4, not as a boxed nullable.
        /// </summary>
        private static Object GetResourceIdTiebreaker(Object target)
        {
            var propertyValue = ((ResourceIdProxy)target).Tiebreaker;

            return propertyValue;
        }


        /// <summary>
        /// TypeCodeIndex holds a TypeCodeIndexProxy reference, so the setter stores the caller's
        /// instance without copying it.
        /// </summary>
        private static void SetResourceIdTypeCodeIndex(Object target, Object value)
        {

            var propertyValue = (TypeCodeIndexProxy)value;

            ((ResourceIdProxy)target).TypeCodeIndex = propertyValue;
        }


        private static Object GetResourceIdTypeCodeIndex(Object target)
        {
            var propertyValue = ((ResourceIdProxy)target).TypeCodeIndex;

            return propertyValue;
        }


        private static Object CreateCpbLengthMicronet(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new CpbLengthMicronet();
        }


        /// <summary>
        /// The target is cast to CpbCrcCore, so any instance whose runtime type is CpbCrcCore or
        /// derives from it can be given. The value must be a boxed Int32.
        /// </summary>
        private static void SetCpbCrcCoreNumberOfPreviousBytesIncluded(Object target, Object value)
        {

            var propertyValue = (Int32)value;

            ((CpbCrcCore)target).NumberOfPreviousBytesIncluded = propertyValue;
        }


        /// <summary>
        /// Returns the count as a boxed Int32.
        /// </summary>
        private static Object GetCpbCrcCoreNumberOfPreviousBytesIncluded(Object target)
        {
            var propertyValue = ((CpbCrcCore)target).NumberOfPreviousBytesIncluded;

            return propertyValue;
        }


        private static Object CreateCpbCrcMicronet(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new CpbCrcMicronet();
        }


        /// <summary>
        /// Timeout is a UInt32, so a boxed Int32 is rejected even when it is not negative. For
        /// example, (object)5000 throws, while (object)5000u succeeds.
        /// </summary>
        private static void SetDamRemoteCommandTimeout(Object target, Object value)
        {

            var propertyValue = (UInt32)value;

            ((DamRemoteCommand)target).Timeout = propertyValue;
        }


        /// <summary>
        /// Returns a boxed UInt32, which callers must unbox as UInt32 and not as Int32.
        /// </summary>
        private static Object GetDamRemoteCommandTimeout(Object target)
        {
            var propertyValue = ((DamRemoteCommand)target).Timeout;

            return propertyValue;
        }


        private static Object CreateRCGetInterfaceInfo(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RCGetInterfaceInfo();
        }


        /// <summary>
        /// A dictionary is not an array, so this factory expects zero dimensions and returns an
        /// empty Dictionary keyed by UInt32.
        /// </summary>
        private static Object CreateNetworkInterfaceConfigurationArgumentsDictionary(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new Dictionary<UInt32, NetworkInterfaceConfigurationArguments>();
        }


        /// <summary>
        /// AccessingProtocol is set from a NetworkProtocol value; null or a value of another type
        /// throws on the cast.
        /// </summary>
        private static void SetVirtualMemoryAccessingProtocol(Object target, Object value)
        {

            var propertyValue = (NetworkProtocol)value;

            ((VirtualMemoryAddress)target).AccessingProtocol = propertyValue;
        }


        private static Object GetVirtualMemoryAccessingProtocol(Object target)
        {
            var propertyValue = ((VirtualMemoryAddress)target).AccessingProtocol;

            return propertyValue;
        }


        /// <summary>
        /// The request, reply-validation and data patterns are three separate CustomPattern
        /// properties, each with its own accessor pair. Setting one does not touch the other two.
        /// </summary>
        private static void SetVirtualMemoryRequestPattern(Object target, Object value)
        {

            var propertyValue = (CustomPattern)value;

            ((VirtualMemoryAddress)target).RequestPattern = propertyValue;
        }


        private static Object GetVirtualMemoryRequestPattern(Object target)
        {
            var propertyValue = ((VirtualMemoryAddress)target).RequestPattern;

            return propertyValue;
        }


        /// <summary>
        /// Stores the reply-validation pattern reference unchanged; null is accepted.
        /// </summary>
        private static void SetVirtualMemoryReplyValidationPattern(Object target, Object value)
        {

            var propertyValue = (CustomPattern)value;

            ((VirtualMemoryAddress)target).ReplyValidationPattern = propertyValue;
        }


        private static Object GetVirtualMemoryReplyValidationPattern(Object target)
        {
            var propertyValue = ((VirtualMemoryAddress)target).ReplyValidationPattern;

            return propertyValue;
        }


        /// <summary>
        /// Stores the data pattern reference unchanged; null is accepted.
        /// </summary>
        private static void SetVirtualMemoryDataPattern(Object target, Object value)
        {

            var propertyValue = (CustomPattern)value;

            ((VirtualMemoryAddress)target).DataPattern = propertyValue;
        }


        private static Object GetVirtualMemoryDataPattern(Object target)
        {
            var propertyValue = ((VirtualMemoryAddress)target).DataPattern;

            return propertyValue;
        }


        /// <summary>
        /// Creates a WriteOnlyVirtualMemoryAddress under the empty-dimensions rule.
        /// </summary>
        private static Object CreateWriteOnlyVirtualMemoryAddress(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new WriteOnlyVirtualMemoryAddress();
        }


        private static Object CreateRpnValueWriteReference(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new RpnValueWriteReference();
        }


        /// <summary>
        /// Reference is a String, so null is accepted and stored; a non-string value throws.
        /// </summary>
        private static void SetRpnValueWriteReference(Object target, Object value)
        {

            var propertyValue = (String)value;

            ((RpnValueWriteReference)target).Reference = propertyValue;
        }


        private static Object GetRpnValueWriteReference(Object target)
        {
            var propertyValue = ((RpnValueWriteReference)target).Reference;

            return propertyValue;
        }


        /// <summary>
        /// Creates a CpbModbusTargetAddress under the same empty-dimensions rule as the Micronet
        /// target address factory.
        /// </summary>
        private static Object CreateCpbModbusTargetAddress(Int32[] dimensions)
        {
            if (dimensions == null || dimensions.Length != 0) return null;
            else
                return new CpbModbusTargetAddress();
        }


        /// <summary>
        /// Id uses the same strict UInt32 unboxing as the command timeout, so a boxed Int32 id
        /// throws.
        /// </summary>
        private static void SetNetworkInterfaceCoreId(Object target, Object value)
        {

            var propertyValue = (UInt32)value;

            ((NetworkInterfaceCore)target).Id = propertyValue;
        }


        private static Object GetNetworkInterfaceCoreId(Object target)
        {
            var propertyValue = ((NetworkInterfaceCore)target).Id;

            return propertyValue;
        }


        /// <summary>
        /// Description accepts any string, including null.
        /// </summary>
        private static void SetNetworkInterfaceCoreDescription(Object target, Object value)
        {

            var propertyValue = (String)value;

            ((NetworkInterfaceCore)target).Description = propertyValue;
        }


        private static Object GetNetworkInterfaceCoreDescription(Object target)
        {
            var propertyValue = ((NetworkInterfaceCore)target).Description;

            return propertyValue;
        }


        /// <summary>
        /// GlobalTimeout also needs a boxed UInt32. For example, (object)1000u works, while
        /// (object)1000 throws InvalidCastException.
        /// </summary>
        private static void SetNetworkInterfaceCoreGlobalTimeout(Object target, Object value)
        {

            var propertyValue = (UInt32)value;

            ((NetworkInterfaceCore)target).GlobalTimeout = propertyValue;
        }


        /// <summary>
        /// Returns GlobalTimeout as a boxed UInt32, a copy that does not follow later changes to
        /// the interface.
        /// </summary>
        private static Object GetNetworkInterfaceCoreGlobalTimeout(Object target)
        {
            var propertyValue = ((NetworkInterfaceCore)target).GlobalTimeout;

            return propertyValue;
        }


    }
}
