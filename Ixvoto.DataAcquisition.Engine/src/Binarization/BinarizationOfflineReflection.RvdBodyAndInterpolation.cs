/*
 * Builds engine objects and reads or writes their properties through methods that take and return
 * plain object values, so a caller holding only untyped references can work with these types
 * without runtime reflection. Each factory takes an int array and constructs its type with the
 * parameterless constructor only when that array is non-null and empty; otherwise it returns null.
 * Each setter casts the target to its concrete type, unboxes or casts the value, and assigns one
 * property. Each getter reads that property back and returns it as object. The methods share no
 * state, so the only order they need is that a target exists, usually from a factory here, before
 * its setters and getters run.
 */
using System.Collections.Generic;

// this is a generated file to be used offline to call methods that external libraries need to call using reflection.
namespace Ixvoto.DataAcquisition.Engine.Binarization {
public static partial class BinarizationOfflineReflection {
    private static void
      SetBackgroundItemXOffset(object target, object value)
    {
      // Unboxing needs the boxed object to be exactly an int. A boxed long or short throws
      // InvalidCastException, and a null value throws NullReferenceException before the target is
      // touched. The target cast also throws InvalidCastException for any object that is not a
      // BackgroundItemSpecification, and a null target fails when the property is accessed.
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification)
        target).XOffset = typedValue;
    }


    private static object
      GetBackgroundItemXOffset(object target)
    {
      // The int is boxed into a new object on every return, so two reads of equal offsets give
      // equal values but different references.
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification)
          target).XOffset;
      return result;
    }


    private static void
      SetBackgroundItemYOffset(object target, object value)
    {
      // A value from GetBackgroundItemYOffset can be passed straight back here, because that
      // getter returns it boxed as int.
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification)
        target).YOffset = typedValue;
    }


    private static object
      GetBackgroundItemYOffset(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification)
          target).YOffset;
      return result;
    }


    /// <summary>
    /// Only new int[0] reaches the constructor. A null array fails the first test, and the
    /// short-circuit || keeps Length from being read on null. An array such as {4} has Length 1, so
    /// the method returns null without building anything.
    /// </summary>
    private static 
      object CreateNumericWriteArgumentSpecification(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      // Any exception thrown by the constructor is not caught here and reaches the caller.
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.NumericWriteArgumentSpecification(

          );
    }


    private static void
      SetNumericWriteHasSign(object target, object value)
    {
      // HasSign needs a boxed bool. A boxed 0 or 1 int throws InvalidCastException, because
      // unboxing does not convert between types.
      bool typedValue = (bool) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.NumericWriteArgumentSpecification)
        target).HasSign = typedValue;
    }


    private static object
      GetNumericWriteHasSign(object target)
    {
      bool result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.NumericWriteArgumentSpecification)
          target).HasSign;
      return result;
    }


    private static void
      SetNumericWritePowerOfTen(object target, object value)
    {
      // PowerOfTen needs a boxed sbyte in the range -128 to 127. Passing the literal 3 boxes an
      // int, and unboxing that to sbyte throws InvalidCastException, so the caller must box
      // (sbyte)3 or (sbyte)-2 instead.
      sbyte typedValue = (sbyte) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.NumericWriteArgumentSpecification)
        target).PowerOfTen = typedValue;
    }


    private static object
      GetNumericWritePowerOfTen(object target)
    {
      // The result comes back boxed as sbyte, so the caller must unbox it with (sbyte). Unboxing
      // it directly with (int) throws.
      sbyte result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.NumericWriteArgumentSpecification)
          target).PowerOfTen;
      return result;
    }


    /// <summary>
    /// Same empty-array rule as the other factories. The object is returned typed as object, so the
    /// caller must cast it to RpnOperatorAddition to use it.
    /// </summary>
    private static 
      object CreateRpnOperatorAddition(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAddition(

          );
    }


    /// <summary>
    /// The factory name says Pch, but the type it constructs is MicronetPCHRule, and that is the
    /// type callers must cast to.
    /// </summary>
    private static 
      object CreateMicronetPchRule(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.MicronetPCHRule(

          );
    }


    /// <summary>
    /// Creates the CpbFixedByte that SetCpbFixedByteValue and GetCpbFixedByteValue then work on.
    /// </summary>
    private static object
      CreateCpbFixedByte(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CpbFixedByte(

          );
    }


    private static void
      SetCpbFixedByteValue(object target, object value)
    {
      // FixedByte needs a boxed byte from 0 to 255. A boxed int 200 throws InvalidCastException,
      // while a boxed (byte)200 is stored as 200.
      byte typedValue = (byte) value;
      ((Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CpbFixedByte)
        target).FixedByte = typedValue;
    }


    private static object
      GetCpbFixedByteValue(object target)
    {
      byte result =
          ((Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CpbFixedByte)
          target).FixedByte;
      return result;
    }


    /// <summary>
    /// The new TimeWriteArgumentSpecification is filled afterwards through the EncodingPattern and
    /// LiveTime setter pairs.
    /// </summary>
    private static 
      object CreateTimeWriteArgumentSpecification(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.TimeWriteArgumentSpecification(

          );
    }


    private static void
      SetTimeWriteEncodingPattern(object target, object value)
    {
      // This is a reference cast to the concrete List type. A null value passes and stores null in
      // EncodingPattern. A list of another element type, such as List<int>, or any other
      // collection type, throws InvalidCastException.
      System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.DataModels.TimeEncode>
        typedValue =
        (System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.DataModels.TimeEncode>)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.TimeWriteArgumentSpecification)
        target).EncodingPattern = typedValue;
    }


    private static object
      GetTimeWriteEncodingPattern(object target)
    {
      // The list comes back typed as object, so callers must cast it back to List<TimeEncode> to
      // read its entries.
      System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.DataModels.TimeEncode>
        result =
        ((Ixvoto.DataAcquisition.Engine.Drivers.TimeWriteArgumentSpecification)
        target).EncodingPattern;
      return result;
    }


    private static void
      SetTimeWriteLiveTime(object target, object value)
    {
      // LiveTime takes a boxed bool, and any other boxed type throws InvalidCastException.
      bool typedValue = (bool) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.TimeWriteArgumentSpecification)
        target).LiveTime = typedValue;
    }


    private static object
      GetTimeWriteLiveTime(object target)
    {
      bool result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.TimeWriteArgumentSpecification)
          target).LiveTime;
      return result;
    }


    /// <summary>
    /// The new RpnVariableBufferGet has its StartBit and BitCount set through the two ushort setter
    /// pairs.
    /// </summary>
    private static 
      object CreateRpnVariableBufferGet(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableBufferGet(

          );
    }


    private static void
      SetRpnVariableBufferStartBit(object target, object value)
    {
      // StartBit needs a boxed ushort from 0 to 65535, for example (ushort)16. A boxed int 16
      // throws InvalidCastException.
      ushort typedValue = (ushort) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableBufferGet)
        target).StartBit = typedValue;
    }


    private static object
      GetRpnVariableBufferStartBit(object target)
    {
      ushort result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableBufferGet)
          target).StartBit;
      return result;
    }


    private static void
      SetRpnVariableBufferBitCount(object target, object value)
    {
      // BitCount is also a boxed ushort. No relation between StartBit and BitCount is checked
      // here, and each is stored as given.
      ushort typedValue = (ushort) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableBufferGet)
        target).BitCount = typedValue;
    }


    private static object
      GetRpnVariableBufferBitCount(object target)
    {
      ushort result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableBufferGet)
          target).BitCount;
      return result;
    }


    /// <summary>
    /// The new StringParameterSpecification gets its length from SetStringParameterLength.
    /// </summary>
    private static 
      object CreateStringParameterSpecification(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.StringParameterSpecification(

          );
    }


    private static void
      SetStringParameterLength(object target, object value)
    {
      // StringLength is stored exactly as given, with no range check in this setter, so -1 or 0
      // pass through like any other int.
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.StringParameterSpecification)
        target).StringLength = typedValue;
    }


    private static object
      GetStringParameterLength(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.StringParameterSpecification)
          target).StringLength;
      return result;
    }


    /// <summary>
    /// Same empty-array rule. The new RpnOperatorNot has no setters in this group.
    /// </summary>
    private static 
      object CreateRpnOperatorNot(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorNot(

          );
    }


    /// <summary>
    /// RpnOperatorAccessCoordinatesModifier has no setters here, so the constructor gives it its
    /// whole state.
    /// </summary>
    private static 
      object CreateRpnOperatorAccessCoordinatesModifier(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAccessCoordinatesModifier(

          );
    }


    /// <summary>
    /// The constructed type comes from the Remotization namespace, not Drivers, but it follows the
    /// same empty-array rule.
    /// </summary>
    private static 
      object CreateRcDumpBlackboard(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Remotization.RCDumpBlackboard(

          );
    }


    /// <summary>
    /// CpbCrcModbus comes from the ProtocolCodecs namespace and has no setters in this group.
    /// </summary>
    private static 
      object CreateCpbCrcModbus(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CpbCrcModbus(

          );
    }


    /// <summary>
    /// The new PCInterfaceProxy takes its port settings from SetPcInterfacePortSettingProxy.
    /// </summary>
    private static 
      object CreatePcInterfaceProxy(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Proxies.PCInterfaceProxy(

          );
    }


    private static void
      SetPcInterfacePortSettingProxy(object target, object value)
    {
      // This is a reference cast. A null value is stored as null, and an object of any other proxy
      // type throws InvalidCastException.
      Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy
        typedValue =
        (Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy)
        value;
      ((Ixvoto.DataAcquisition.Engine.Proxies.PCInterfaceProxy)
        target).PortSettingProxy = typedValue;
    }


    private static object
      GetPcInterfacePortSettingProxy(object target)
    {
      Ixvoto.DataAcquisition.Engine.Proxies.FullSerialPortSettingsProxy result =
          ((Ixvoto.DataAcquisition.Engine.Proxies.PCInterfaceProxy)
          target).PortSettingProxy;
      return result;
    }


    /// <summary>
    /// The new RVDBody is filled through the Items, PreDiscoveryProgram and ImagesBodyPresence
    /// setters.
    /// </summary>
    private static 
      object CreateRvdBody(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RVDBody(

          );
    }


    private static void
      SetRvdBodyItems(object target, object value)
    {
      // The value must be exactly a List<RVDItemSpecification>, such as the one from
      // CreateRvdItemSpecificationList. An array of items or any other collection of them throws
      // InvalidCastException, because the cast is to the concrete List type.
      System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification>
        typedValue =
        (System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification>)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
        target).Items = typedValue;
    }


    private static object
      GetRvdBodyItems(object target)
    {
      System.Collections.Generic.List<Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification>
        result =
        ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
        target).Items;
      return result;
    }


    private static void
      SetRvdBodyPreDiscoveryProgram(object target, object value)
    {
      // The value is cast to EProgram, and an object of any other type throws
      // InvalidCastException.
      Ixvoto.DataAcquisition.Engine.Drivers.EProgram typedValue =
        (Ixvoto.DataAcquisition.Engine.Drivers.EProgram)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
        target).PreDiscoveryProgram =
        typedValue;
    }


    private static object
      GetRvdBodyPreDiscoveryProgram(object target)
    {
      Ixvoto.DataAcquisition.Engine.Drivers.EProgram result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
          target).PreDiscoveryProgram;
      return result;
    }


    private static void
      SetRvdBodyImagesBodyPresence(object target, object value)
    {
      // ImagesBodyPresence takes a boxed bool only.
      bool typedValue = (bool) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
        target).ImagesBodyPresence = typedValue;
    }


    private static object
      GetRvdBodyImagesBodyPresence(object target)
    {
      bool result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)
          target).ImagesBodyPresence;
      return result;
    }


    /// <summary>
    /// Returns an empty list whose element type matches RVDBody.Items, so the result can be passed
    /// to SetRvdBodyItems. It follows the same null or non-empty argument rule as the other
    /// factories.
    /// </summary>
    private static 
      object CreateRvdItemSpecificationList(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          System.Collections.Generic.List
          <Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification
          >(

          );
    }


    /// <summary>
    /// The new VirtualMemoryMapLocationKey gets its pattern, protocol and byte index through three
    /// separate setter pairs.
    /// </summary>
    private static 
      object CreateVirtualMemoryMapLocationKey(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey(

          );
    }


    private static void
      SetVirtualMemoryMapAccessorPattern(object target, object value)
    {
      // The value is cast to CustomPattern from the ProtocolCodecs namespace. Any other type
      // throws InvalidCastException.
      Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CustomPattern typedValue =
        (Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CustomPattern)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
        target).AccessorPattern =
        typedValue;
    }


    private static object
      GetVirtualMemoryMapAccessorPattern(object target)
    {
      Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CustomPattern result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
          target).AccessorPattern;
      return result;
    }


    private static void
      SetVirtualMemoryMapAccessorProtocol(object target, object value)
    {
      // NetworkProtocol comes from Ixvoto.Constants, outside the engine namespaces, and the value
      // is cast to that type.
      Ixvoto.Constants.NetworkProtocol typedValue =
        (Ixvoto.Constants.NetworkProtocol)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
        target).AccessorProtocol =
        typedValue;
    }


    private static object
      GetVirtualMemoryMapAccessorProtocol(object target)
    {
      Ixvoto.Constants.NetworkProtocol result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
          target).AccessorProtocol;
      return result;
    }


    private static void
      SetVirtualMemoryMapByteIndex(object target, object value)
    {
      // ByteIndex is stored without a bounds check in this setter, so a negative index such as -1
      // is accepted here.
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
        target).ByteIndex = typedValue;
    }


    private static object
      GetVirtualMemoryMapByteIndex(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.VirtualMemoryMapLocationKey)
          target).ByteIndex;
      return result;
    }


    /// <summary>
    /// RpnVariableSet has no setters in this group.
    /// </summary>
    private static 
      object CreateRpnVariableSet(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnVariableSet(

          );
    }


    /// <summary>
    /// RpnOperatorRawReadAccessCoordinates has no setters here and follows the same empty-array
    /// rule.
    /// </summary>
    private static 
      object CreateRpnOperatorRawReadAccessCoordinates(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorRawReadAccessCoordinates(

          );
    }


    /// <summary>
    /// The new RpnOperatorInterpolation gets its DefaultValue, XTable and YTable through three
    /// separate setter pairs.
    /// </summary>
    private static 
      object CreateRpnOperatorInterpolation(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation(

          );
    }


    private static void
      SetRpnOperatorInterpolationDefaultValue(object target, object value)
    {
      // The value is cast to NumericDataValue, and any other type throws InvalidCastException.
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue typedValue =
        (Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue)
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
        target).DefaultValue = typedValue;
    }


    private static object
      GetRpnOperatorInterpolationDefaultValue(object target)
    {
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
          target).DefaultValue;
      return result;
    }


    private static void
      SetRpnOperatorInterpolationXTable(object target, object value)
    {
      // XTable and YTable are set by separate calls, so nothing here compares their lengths. For
      // example, a three-entry X table and a two-entry Y table are both accepted.
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[] typedValue =
        (Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[])
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
        target).XTable = typedValue;
    }


    private static object
      GetRpnOperatorInterpolationXTable(object target)
    {
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[] result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
          target).XTable;
      return result;
    }


    private static void
      SetRpnOperatorInterpolationYTable(object target, object value)
    {
      // A null array casts cleanly and is stored as null, the same as in
      // SetRpnOperatorInterpolationXTable.
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[] typedValue =
        (Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[])
        value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
        target).YTable = typedValue;
    }


    private static object
      GetRpnOperatorInterpolationYTable(object target)
    {
      Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue[] result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorInterpolation)
          target).YTable;
      return result;
    }


    /// <summary>
    /// FlowJump has no setters in this group.
    /// </summary>
    private static 
      object CreateFlowJump(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.FlowJump(

          );
    }


    /// <summary>
    /// The new CompilerVersion has its four parts set by separate calls.
    /// </summary>
    private static 
      object CreateCompilerVersion(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion(

          );
    }


    private static void
      SetCompilerVersionMajor(object target, object value)
    {
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
        target).Major = typedValue;
    }


    private static object
      GetCompilerVersionMajor(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
          target).Major;
      return result;
    }


    private static void
      SetCompilerVersionMinor(object target, object value)
    {
      // Minor, like Major, needs a boxed int. A boxed long 2 throws InvalidCastException.
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
        target).Minor = typedValue;
    }


    private static object
      GetCompilerVersionMinor(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
          target).Minor;
      return result;
    }


    private static void
      SetCompilerVersionBuild(object target, object value)
    {
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
        target).Build = typedValue;
    }


    private static object
      GetCompilerVersionBuild(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
          target).Build;
      return result;
    }


    private static void
      SetCompilerVersionRevision(object target, object value)
    {
      int typedValue = (int) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
        target).Revision = typedValue;
    }


    private static object
      GetCompilerVersionRevision(object target)
    {
      int result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.CompilerVersion)
          target).Revision;
      return result;
    }


    /// <summary>
    /// The constructed type is spelled LANAdpaterInterfaceProxy, and that is the type callers must
    /// cast to.
    /// </summary>
    private static 
      object CreateLanAdapterInterfaceProxy(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Proxies.LANAdpaterInterfaceProxy(

          );
    }


    private static void
      SetLanAdapterUdpSettingsProxy(object target, object value)
    {
      // The value must be a UDPSettingsProxy, or null, which is stored as null. Any other type
      // throws InvalidCastException.
      Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy typedValue =
        (Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy)
        value;
      ((Ixvoto.DataAcquisition.Engine.Proxies.LANAdpaterInterfaceProxy)
        target).UDPSettingsProxy =
        typedValue;
    }


    private static object
      GetLanAdapterUdpSettingsProxy(object target)
    {
      Ixvoto.DataAcquisition.Engine.Proxies.UDPSettingsProxy result =
          ((Ixvoto.DataAcquisition.Engine.Proxies.LANAdpaterInterfaceProxy)
          target).UDPSettingsProxy;
      return result;
    }


    /// <summary>
    /// The new AccessCoordinates gets its byte order and sign flags from the two bool setter pairs.
    /// </summary>
    private static 
      object CreateAccessCoordinates(
        int[] arguments
      ) {
      if (
        arguments == null ||
        arguments.Length !=
        0
      ) return null;
      return
          new
          Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates(

          );
    }


    private static void
      SetAccessCoordinatesIsLittleEndian(object target, object value)
    {
      // IsLittleEndian takes a boxed bool, and any other boxed type throws InvalidCastException.
      bool typedValue = (bool) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)
        target).IsLittleEndian = typedValue;
    }


    private static object
      GetAccessCoordinatesIsLittleEndian(object target)
    {
      bool result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)
          target).IsLittleEndian;
      return result;
    }


    private static void
      SetAccessCoordinatesIsSigned(object target, object value)
    {
      // IsSigned is set apart from IsLittleEndian, so all four combinations of the two flags can
      // be stored.
      bool typedValue = (bool) value;
      ((Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)
        target).IsSigned = typedValue;
    }


    private static object
      GetAccessCoordinatesIsSigned(object target)
    {
      bool result =
          ((Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)
          target).IsSigned;
      return result;
    }


}
}
