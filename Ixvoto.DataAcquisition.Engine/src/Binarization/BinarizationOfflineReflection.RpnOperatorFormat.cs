/*
 * Creates RpnOperatorFormat objects and reads or writes their sbyte Format through untyped
 * methods.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		private static object CreateRpnOperatorFormat(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new RpnOperatorFormat() : (object) null;
		}
		private static void SetRpnOperatorFormatFormat(object target, object value)
		{
			// Unboxing needs a boxed sbyte, so values stay within -128 to 127; a boxed int such as
			// 2 throws InvalidCastException.
			var typed_value = (sbyte)value;
			((RpnOperatorFormat)target).Format = typed_value;
		}
		private static object GetRpnOperatorFormatFormat(object target)
		{
			var output = ((RpnOperatorFormat)target).Format;
			return (output);
		}
	}
}
