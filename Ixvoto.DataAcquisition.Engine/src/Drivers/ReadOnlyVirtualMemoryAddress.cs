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
/// This class represents a <b>ReadOnlyVirtualMemoryAddress</b>. <b>ReadOnlyVirtualMemoryAddress</b> objects are like <b>VirtualMemoryAddress</b>
/// objects, except that they may only be used to read data from virtual memory addresseses, not to write it.
/// In an address space, <b>ReadOnlyVirtualMemoryAddress</b> objects cannot merge for writing. See also <see cref="VirtualMemoryAddress"/>.
/// </summary>
[Serializable]
[ ArchiveType(11010) ]
public class ReadOnlyVirtualMemoryAddress : VirtualMemoryAddress
{

	// Constructors:
	public ReadOnlyVirtualMemoryAddress() {}
	public ReadOnlyVirtualMemoryAddress(NetworkProtocol accessingProtocol, CustomPattern requestPattern, CustomPattern replyValidationPattern, CustomPattern dataPattern) :
		base(accessingProtocol, requestPattern, replyValidationPattern, dataPattern) {}

	// Methods:

	/// <summary>
	/// This method generates the <see cref="CommandCodec"/> object needed to get the data at this address.
	/// </summary>
	/// <param name="networkCoordinates">The network coordinates describing the network path to this device.</param>
	/// <returns>the generated reading <see cref="CommandCodec"/> object containing the already-populated command memory backing tables.</returns>
	public override CommandCodec GetReadingCommand(NetworkCoordinates networkCoordinates)
	{
		return new CustomCommand(networkCoordinates, AccessingProtocol, false, RequestPattern, ReplyValidationPattern, DataPattern);
	}

	/// <summary>
	/// This method generates the <see cref="CommandCodec"/> object needed to write the data at this address.
	/// Read-only address spaces do not support writing. This method therefore generates an error message and
	/// returns a <see langword="null"/> value for the write command.
	/// </summary>
	/// <param name="networkCoordinates">The network coordinates describing the network path to this device.</param>
	/// <returns>null</returns>
	public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
	{
		// Callers receive null instead of a command and must handle it.
		EngineLog.AddMessage(EngineLogClass.Error, new String[]{A.Properties.L10N.ES(L10kRes.LsReadOnlyVirtualMemoryAddress)});
		return null;
	}

	/// <summary>
	/// This property gets the address's weight.
	/// </summary>
	[XmlIgnore]
	public override Int32 AddressWeight { get { return 8; } }

	// Virtual method implementations:
	protected override Int32 SpecializedCompareTo(MemoryAddress xeno)
	{

		// xeno must be a ReadOnlyVirtualMemoryAddress; any other type leaves ro null and the next
		// line throws.
		ReadOnlyVirtualMemoryAddress ro = xeno as ReadOnlyVirtualMemoryAddress;
		CustomPattern rPat1 = RequestPattern;
		CustomPattern rPat2 = ro.RequestPattern;
		Int32 h1 = rPat1.GetHashCode();
		Int32 h2 = rPat2.GetHashCode();
		// Orders by request-pattern hash first, then by highest data position. Two addresses with
		// equal hashes and equal maximum positions compare as 0 even if their patterns differ.
		if(h1 < h2) return -1;
		if(h1 > h2) return +1;
		CustomPattern dPat1 = DataPattern;
		CustomPattern dPat2 = ro.DataPattern;
		Int32 mdp1 = dPat1.MaximumDataPosition();
		Int32 mdp2 = dPat2.MaximumDataPosition();
		if(mdp1 < mdp2) return -1;
		if(mdp1 > mdp2) return +1;
		return 0;
	}

	protected override MemoryAddress SpecializedClone()
	{
		return new ReadOnlyVirtualMemoryAddress(AccessingProtocol, RequestPattern, ReplyValidationPattern, DataPattern);
	}

	protected override MemoryAddress SpecializedMerge(MemoryAddress xeno, OperationType opType, UInt32 rxBufferSize, UInt32 txBufferSize)
	{
		// Writes never merge: the error is logged and xeno comes back unchanged, as in every case
		// where no merge happens.
		if(opType == OperationType.Writing)
		{
			EngineLog.AddMessage(EngineLogClass.Error, new String[]{A.Properties.L10N.ES(L10kRes.LsReadOnlyVirtualMemoryAddress)});
			return xeno;
		}
		// xeno must be a VirtualMemoryAddress, or this cast throws InvalidCastException.
		VirtualMemoryAddress vo = (VirtualMemoryAddress)xeno;
		if(!vo.RequestPattern.Equals(RequestPattern)) return xeno; // Do not merge requests with different request patterns.
		CustomPattern dPatMerge = CustomPattern.GetDataPatternsForVirtualMemoryAddressMerging(vo.DataPattern, DataPattern);
		// This address takes over the combined data pattern and null is returned, so xeno's data
		// is now read through this address.
		DataPattern = dPatMerge;
		return null;
	}

	/// <summary>
	/// Read on every access, so positions follow any pattern replaced by a merge.
	/// </summary>
	protected override Int32[] DataPositions { get { return DataPattern.GetDataPositions(); } }

}
}
