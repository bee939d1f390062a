/*
 * Provides factories for ReadOnlyVirtualMemoryAddress, RpnOperatorWriteReference and
 * RpnOperatorNegate; none of these types has accessors here.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		/// <summary>
		/// Gives a new object only for an empty, non-null array; null, or an array such as {0},
		/// gives null.
		/// </summary>
		private static object CreateReadOnlyVirtualMemoryAddress(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new ReadOnlyVirtualMemoryAddress() : (object) null;
		}
		private static object CreateRpnOperatorWriteReference(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new RpnOperatorWriteReference() : (object) null;
		}
		private static object CreateRpnOperatorNegate(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new RpnOperatorNegate() : (object) null;
		}
	}
}
