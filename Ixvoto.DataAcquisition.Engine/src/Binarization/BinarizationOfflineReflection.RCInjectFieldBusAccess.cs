/*
 * Creates RCInjectFieldBusAccess objects and reads or writes their interface ID, network protocol,
 * serial-port settings and sent bytes through untyped methods. These methods cast the target and
 * the value to the property types.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.DataAcquisition.Engine.Remotization;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		private static object CreateRcInjectFieldBusAccess(int[] preserved_for_future)
		{
			// An empty non-null array gives a new instance; null or a non-empty array gives null.
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new RCInjectFieldBusAccess() : (object) null;
		}
		private static void SetRcInjectFieldBusAccessInterfaceId(object target, object value)
		{
			// Needs a boxed uint; a boxed int with the same number, such as 3, throws
			// InvalidCastException on unboxing.
			var typed_value = (uint)value;
			((RCInjectFieldBusAccess)target).InterfaceID = typed_value;
		}
		private static object GetRcInjectFieldBusAccessInterfaceId(object target)
		{
			var output = ((RCInjectFieldBusAccess)target).InterfaceID;
			return (output);
		}
		private static void SetRcInjectFieldBusAccessProtocol(object target, object value)
		{
			var typed_value = (NetworkProtocol)value;
			((RCInjectFieldBusAccess)target).Protocol = typed_value;
		}
		private static object GetRcInjectFieldBusAccessProtocol(object target)
		{
			var output = ((RCInjectFieldBusAccess)target).Protocol;
			return (output);
		}
		private static void SetRcInjectFieldBusAccessSettings(object target, object value)
		{
			// The value must be a SerialPortSettingsProxy at run time, or the cast throws before
			// Settings is written.
			var typed_value = (SerialPortSettingsProxy)value;
			((RCInjectFieldBusAccess)target).Settings = typed_value;
		}
		private static object GetRcInjectFieldBusAccessSettings(object target)
		{
			var output = ((RCInjectFieldBusAccess)target).Settings;
			return (output);
		}
		private static void SetRcInjectFieldBusAccessSentBytes(object target, object value)
		{
			// Stores the array reference it is given, with no length check here, so an empty or
			// null array reaches the SentBytes setter unchanged.
			var typed_value = (byte[])value;
			((RCInjectFieldBusAccess)target).SentBytes = typed_value;
		}
		private static object GetRcInjectFieldBusAccessSentBytes(object target)
		{
			var output = ((RCInjectFieldBusAccess)target).SentBytes;
			return (output);
		}
	}
}
