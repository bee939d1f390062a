using System;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine
{
	/// <summary>
	/// Key of a field access modifier: the driver's generation Guid (null for the interface's own
	/// entries) and the routing protocol.
	/// </summary>
	public struct FieldAccessModifierKey : IEquatable<FieldAccessModifierKey>
	{
		public FieldAccessModifierKey(Guid? driverGuid, RoutingProtocol protocol) : this()
		{
			DriverGuid = driverGuid;
			Protocol = protocol;
		}

		public Guid? DriverGuid { get; private set; }

		public RoutingProtocol Protocol { get; private set; }

		public bool Equals(FieldAccessModifierKey other)
		{
			return DriverGuid == other.DriverGuid && Protocol == other.Protocol;
		}

		public override bool Equals(object obj)
		{
			return obj is FieldAccessModifierKey && Equals((FieldAccessModifierKey)obj);
		}

		public override int GetHashCode()
		{
			return (DriverGuid.HasValue ? DriverGuid.Value.GetHashCode() : 0) ^ (int)Protocol;
		}
	}
}
