/*
 * Creates empty ModbusInputRegisterAddress_H04Orthodox, ModbusDiscreteInputAddress_H02,
 * FlowJumpFalse and MemoryMapLocation objects, and reads or writes the stored byte array of a
 * MemoryMapLocation. Each factory returns a new object only for a non-null empty int array, and
 * null otherwise.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		private static object CreateModbusInputRegisterAddressH04Orthodox(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new ModbusInputRegisterAddress_H04Orthodox() : (object) null;
		}
		private static object CreateModbusDiscreteInputAddressH02(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new ModbusDiscreteInputAddress_H02() : (object) null;
		}
		private static object CreateFlowJumpFalse(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new FlowJumpFalse() : (object) null;
		}
		private static object CreateMemoryMapLocation(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new MemoryMapLocation() : (object) null;
		}
		private static void SetMemoryMapLocationStoredData(object target, object value)
		{
			// The byte array reference is assigned as given; the cast lets a null value through.
			var typed_value = (byte[])value;
			((MemoryMapLocation)target).StoredData = typed_value;
		}
		private static object GetMemoryMapLocationStoredData(object target)
		{
			// Returns the reference the property returns, with no copy made here.
			var output = ((MemoryMapLocation)target).StoredData;
			return (output);
		}
	}
}
