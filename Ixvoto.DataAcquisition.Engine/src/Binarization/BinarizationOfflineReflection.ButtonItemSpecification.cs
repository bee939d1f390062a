/*
 * Creates ButtonItemSpecification objects and moves XDim, YDim and the two EProgram values between
 * an instance and untyped object values, casting the target and the value on each call.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		/// <summary>
		/// Builds an instance only when the argument is a non-null empty array; null, or an array
		/// such as {1}, yields null, so callers must pass an empty array to get an object.
		/// </summary>
		private static object CreateButtonItemSpecification(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new ButtonItemSpecification() : (object) null;
		}
		private static void SetButtonItemSpecificationXDim(object target, object value)
		{
			var typed_value = (int)value;
			((ButtonItemSpecification)target).XDim = typed_value;
		}
		private static object GetButtonItemSpecificationXDim(object target)
		{
			var output = ((ButtonItemSpecification)target).XDim;
			return (output);
		}
		private static void SetButtonItemSpecificationYDim(object target, object value)
		{
			var typed_value = (int)value;
			((ButtonItemSpecification)target).YDim = typed_value;
		}
		private static object GetButtonItemSpecificationYDim(object target)
		{
			var output = ((ButtonItemSpecification)target).YDim;
			return (output);
		}
		private static void SetButtonItemSpecificationDownProgram(object target, object value)
		{
			// The value must already be an EProgram at run time, or the cast throws before
			// DownProgram changes.
			var typed_value = (EProgram)value;
			((ButtonItemSpecification)target).DownProgram = typed_value;
		}
		private static object GetButtonItemSpecificationDownProgram(object target)
		{
			var output = ((ButtonItemSpecification)target).DownProgram;
			return (output);
		}
		private static void SetButtonItemSpecificationUpProgram(object target, object value)
		{
			var typed_value = (EProgram)value;
			((ButtonItemSpecification)target).UpProgram = typed_value;
		}
		private static object GetButtonItemSpecificationUpProgram(object target)
		{
			var output = ((ButtonItemSpecification)target).UpProgram;
			return (output);
		}
	}
}
