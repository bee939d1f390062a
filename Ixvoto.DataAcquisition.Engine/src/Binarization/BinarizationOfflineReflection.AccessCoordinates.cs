/*
 * Lets callers read and write the properties of an AccessCoordinates through untyped methods
 * instead of reflection. Each setter casts the target to AccessCoordinates and unboxes the value
 * to the property's exact type before assigning it. Each getter reads the property and returns it
 * as object. The methods keep no state, so they can be called in any order, but a value boxed as
 * another type, or a null value for a value-type property, makes the cast throw before anything is
 * written.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		/// <summary>
		/// Only a setter is given for LegacyIsFloat here, so this property can be filled through
		/// these accessors but not read back through them.
		/// </summary>
		private static void SetAccessCoordinatesLegacyIsFloat(object target, object value)
		{
			var typed_value = (bool)value;
			((AccessCoordinates)target).LegacyIsFloat = typed_value;
		}
		private static void SetAccessCoordinatesNumericEncoding(object target, object value)
		{
			var typed_value = (NumericEncoding)value;
			((AccessCoordinates)target).NumericEncoding = typed_value;
		}
		private static object GetAccessCoordinatesNumericEncoding(object target)
		{
			var output = ((AccessCoordinates)target).NumericEncoding;
			return (output);
		}
		private static void SetAccessCoordinatesStartBit(object target, object value)
		{
			// Unboxing needs a boxed ushort: a boxed int such as 5 throws InvalidCastException
			// even though 5 fits in a ushort.
			var typed_value = (ushort)value;
			((AccessCoordinates)target).StartBit = typed_value;
		}
		private static object GetAccessCoordinatesStartBit(object target)
		{
			var output = ((AccessCoordinates)target).StartBit;
			return (output);
		}
		private static void SetAccessCoordinatesBitCount(object target, object value)
		{
			var typed_value = (ushort)value;
			((AccessCoordinates)target).BitCount = typed_value;
		}
		private static object GetAccessCoordinatesBitCount(object target)
		{
			var output = ((AccessCoordinates)target).BitCount;
			return (output);
		}
		private static void SetAccessCoordinatesMemoryAddress(object target, object value)
		{
			var typed_value = (MemoryAddress)value;
			((AccessCoordinates)target).MemoryAddress = typed_value;
		}
		private static object GetAccessCoordinatesMemoryAddress(object target)
		{
			var output = ((AccessCoordinates)target).MemoryAddress;
			return (output);
		}
		private static void SetAccessCoordinatesCanSkipReadback(object target, object value)
		{
			// The accessor name says CanSkipReadback while the property it writes is
			// CanISkipReadback; the getter below reads the same property.
			var typed_value = (bool)value;
			((AccessCoordinates)target).CanISkipReadback = typed_value;
		}
		private static object GetAccessCoordinatesCanSkipReadback(object target)
		{
			var output = ((AccessCoordinates)target).CanISkipReadback;
			return (output);
		}
		private static void SetAccessCoordinatesReadbackEmulationFillingData(object target, object value)
		{
			// This is a reference cast, so a null value reaches the property instead of throwing
			// as the bool and ushort unboxing casts do.
			var typed_value = (byte[])value;
			((AccessCoordinates)target).ReadbackEmulationFillingData = typed_value;
		}
		private static object GetAccessCoordinatesReadbackEmulationFillingData(object target)
		{
			var output = ((AccessCoordinates)target).ReadbackEmulationFillingData;
			return (output);
		}
		private static void SetAccessCoordinatesIsSpecialLittleEndian(object target, object value)
		{
			var typed_value = (bool)value;
			((AccessCoordinates)target).IsSpecialLittleEndian = typed_value;
		}
		private static object GetAccessCoordinatesIsSpecialLittleEndian(object target)
		{
			var output = ((AccessCoordinates)target).IsSpecialLittleEndian;
			return (output);
		}
	}
}
