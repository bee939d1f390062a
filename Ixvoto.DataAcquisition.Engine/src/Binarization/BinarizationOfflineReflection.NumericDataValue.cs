/*
 * Creates NumericDataValue objects and reads or writes their sign flag, power of ten, binary size
 * and encoding through untyped methods. These methods cast the target and unbox the value to the
 * property's type. LegacyIsFloat has only a setter here.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		private static object CreateNumericDataValue(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new NumericDataValue() : (object) null;
		}
		/// <summary>
		/// Unboxes to bool; a null value throws before HasSign is written.
		/// </summary>
		private static void SetNumericDataValueHasSign(object target, object value)
		{
			var typed_value = (bool)value;
			((NumericDataValue)target).HasSign = typed_value;
		}
		private static object GetNumericDataValueHasSign(object target)
		{
			var output = ((NumericDataValue)target).HasSign;
			return (output);
		}
		private static void SetNumericDataValuePowerOfTen(object target, object value)
		{
			// PowerOfTen takes a boxed sbyte, so the stored exponent lies in -128 to 127; a boxed
			// int with the same number, such as -2, fails the unbox.
			var typed_value = (sbyte)value;
			((NumericDataValue)target).PowerOfTen = typed_value;
		}
		private static object GetNumericDataValuePowerOfTen(object target)
		{
			var output = ((NumericDataValue)target).PowerOfTen;
			return (output);
		}
		private static void SetNumericDataValueBinaryDataSize(object target, object value)
		{
			var typed_value = (NumericDataValueBinarySize)value;
			((NumericDataValue)target).BinaryDataSize = typed_value;
		}
		private static object GetNumericDataValueBinaryDataSize(object target)
		{
			var output = ((NumericDataValue)target).BinaryDataSize;
			return (output);
		}
		private static void SetNumericDataValueLegacyIsFloat(object target, object value)
		{
			var typed_value = (bool)value;
			((NumericDataValue)target).LegacyIsFloat = typed_value;
		}
		private static void SetNumericDataValueNumericEncoding(object target, object value)
		{
			var typed_value = (NumericEncoding)value;
			((NumericDataValue)target).NumericEncoding = typed_value;
		}
		private static object GetNumericDataValueNumericEncoding(object target)
		{
			var output = ((NumericDataValue)target).NumericEncoding;
			return (output);
		}
	}
}
