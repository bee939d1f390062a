/*
 * Creates empty CpbMicronetSourceAddress and CpbDataExtraction objects and reads or writes the
 * DataIndex of a CpbDataExtraction through untyped methods.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		/// <summary>
		/// Only a non-null, zero-length array yields an instance; any other argument yields null.
		/// </summary>
		private static object CreateCpbMicronetSourceAddress(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new CpbMicronetSourceAddress() : (object) null;
		}
		private static object CreateCpbDataExtraction(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new CpbDataExtraction() : (object) null;
		}
		private static void SetCpbDataExtractionDataIndex(object target, object value)
		{
			// Needs a boxed int; a null value throws NullReferenceException before DataIndex is
			// touched.
			var typed_value = (int)value;
			((CpbDataExtraction)target).DataIndex = typed_value;
		}
		private static object GetCpbDataExtractionDataIndex(object target)
		{
			var output = ((CpbDataExtraction)target).DataIndex;
			return (output);
		}
	}
}
