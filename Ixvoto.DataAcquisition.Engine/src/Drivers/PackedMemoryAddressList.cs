/*
 * Builds one flat list of memory addresses from a collection of per-type address lists. Each
 * type's entries are packed together, and Merge decides under the given operation type and buffer
 * sizes how two entries are combined. The constructor runs the packing once and remembers its four
 * settings, so MatchesConfiguration can later tell whether this packed list fits a request.
 */
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	public class PackedMemoryAddressList : MemoryAddressList
	{
		private OperationType _opType;
		private uint _rxBufferSize;
		private uint _txBufferSize;
		private bool _contigousOnly;

		public PackedMemoryAddressList(MemoryAddressCollection addressesCollection, OperationType opType,
			uint rxBufferSize, uint txBufferSize, bool contigousOnly)
		{
			Initialize(addressesCollection, opType, rxBufferSize, txBufferSize, contigousOnly);
		}

		/// <summary>
		/// True only when all four settings equal the ones used when the list was built.
		/// </summary>
		internal bool MatchesConfiguration(OperationType opType, uint rxBufferSize,
			uint txBufferSize, bool contigousOnly)
		{
			return opType == _opType &&
				rxBufferSize == _rxBufferSize &&
				txBufferSize == _txBufferSize &&
				contigousOnly == _contigousOnly;
		}

		private void Initialize(MemoryAddressCollection aac, OperationType opType,
			uint rxBufferSize, uint txBufferSize, bool contigousOnly)
		{
			foreach (Pair<System.Type, MemoryAddressList> closedList in aac)
			{
				MemoryAddressList list = null;
				list = PerformacePackedMemoryAddressList(closedList.SecondItem, opType, rxBufferSize, txBufferSize, contigousOnly);
				AddRange(list);
			}
			_opType = opType;
			_rxBufferSize = rxBufferSize;
			_txBufferSize = txBufferSize;
			_contigousOnly = contigousOnly;
		}

		/// <summary>
		/// Sorts the input list in place, then walks it with a cursor. Entries the cursor already
		/// contains are skipped. When contigousOnly is set and the entry is not contiguous with the
		/// cursor, the entry itself becomes the next cursor. Otherwise the result of Merge does.
		/// Each new cursor is a clone added to the result. Example: for sorted A, B, C where A
		/// contains B, B is skipped and C is then handled against A.
		/// </summary>
		private static MemoryAddressList PerformacePackedMemoryAddressList(MemoryAddressList unpackedList, OperationType opType,
			uint rxBufferSize, uint txBufferSize, bool contigousOnly)
		{
			if (unpackedList.Count == 0)
				return null;

			// sorting phase
			unpackedList.Sort();

			// start performating
			MemoryAddressList ret = new MemoryAddressList();
			int pos = 0;
			// The first sorted entry seeds the result; an empty input already returned null above.
			MemoryAddress cursor = unpackedList[pos++].Clone();
			ret.Add(cursor);
			while (pos < unpackedList.Count)
			{
				if (cursor.Contains(unpackedList[pos]))
					pos++;
				else
				{
					MemoryAddress merged = null;
					if (contigousOnly && !cursor.IsContigous(unpackedList[pos]))
					{
						merged = unpackedList[pos];
					}
					else
					{
						merged = cursor.Merge(unpackedList[pos], opType, rxBufferSize, txBufferSize);
					}

					if (merged != null)
					{
						cursor = merged.Clone();
						ret.Add(cursor);
					}
					pos++;
				}
			}
			return ret;
		}
	}
}
