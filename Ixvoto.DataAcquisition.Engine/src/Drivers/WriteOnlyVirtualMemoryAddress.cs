/*
 * Models a virtual memory address that can be written but not read. Asking for a reading command
 * logs an error and returns null, while a writing command is a CustomCommand built from the
 * accessing protocol and the request, reply validation and data patterns. Addresses of this kind
 * order by their request patterns' hash codes, clone into a new address with the same four
 * settings, and are not combined by merging.
 */
namespace Ixvoto.DataAcquisition.Engine.Drivers
{
using A = Ixvoto.DataAcquisition.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System;
using System.Xml.Serialization;

/// <summary>
/// A virtual memory that can only be written: the request carries the data, the reply is only
/// checked.
/// </summary>
[Serializable]
[ ArchiveType(11011) ]
public class WriteOnlyVirtualMemoryAddress : VirtualMemoryAddress
{
	public WriteOnlyVirtualMemoryAddress() {}

	public WriteOnlyVirtualMemoryAddress(NetworkProtocol accessingProtocol, CustomPattern requestPattern, CustomPattern replyValidationPattern, CustomPattern dataPattern) :
		base(accessingProtocol, requestPattern, replyValidationPattern, dataPattern) {}

	public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
	{
		EngineLog.AddMessage(EngineLogClass.Error, new String[]{"WriteOnlyVirtualMemoryAddress can't be read"});
		return null;
	}

	public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
	{
		return new CustomCommand(networkCoordinates, AccessingProtocol, true, RequestPattern, ReplyValidationPattern, DataPattern);
	}

	[XmlIgnore]
	public override Int32 AddressWeight { get { return WRITE_ONLY_VIRTUAL_ADDRESS_WEIGHT; } }

	protected override Int32 SpecializedCompareTo(MemoryAddress xeno)
	{
		WriteOnlyVirtualMemoryAddress wo = xeno as WriteOnlyVirtualMemoryAddress;
		Int32 h1 = RequestPattern.GetHashCode();
		Int32 h2 = wo.RequestPattern.GetHashCode();
		// For example, hash codes 5 and 9 give -1; equal hash codes give 0 even when the patterns
		// differ.
		if(h1 < h2) return -1;
		if(h1 > h2) return +1;
		return 0;
	}

	protected override MemoryAddress SpecializedClone()
	{
		return new WriteOnlyVirtualMemoryAddress(AccessingProtocol, RequestPattern, ReplyValidationPattern, DataPattern);
	}

	/// <summary>
	/// Each write is its own request, so nothing is merged.
	/// </summary>
	protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, UInt32 rxBufferSize, UInt32 txBufferSize)
	{
		// The other address is handed back unchanged.
		return xeno;
	}

	protected override Int32[] DataPositions { get { return DataPattern.GetDataPositions(); } }
}
}
