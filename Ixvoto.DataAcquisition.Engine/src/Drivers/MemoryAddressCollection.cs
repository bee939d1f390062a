/*
 * Groups addresses by their exact runtime type and caches a packed view of them. Add finds or
 * creates the list for the address's type and clears the cache. GetPackedAddresses rebuilds the
 * cache only when it is missing or was built for a different operation type, buffer sizes or
 * contiguity setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Memory addresses to access, kept in one list per address type (types in the order first
    /// added). The packed form, merged into as few commands as the buffers allow, is built on
    /// demand and kept until the collection changes.
    /// </summary>
    public class MemoryAddressCollection : IEnumerable<Pair<Type, MemoryAddressList>>
    {
        /// <summary>
        /// Pairs keep the types in first-added order; finding a type's list is a linear scan.
        /// </summary>
        private readonly List<Pair<Type, MemoryAddressList>> _lists = new List<Pair<Type, MemoryAddressList>>();
        /// <summary>
        /// Null after any Add until GetPackedAddresses runs again.
        /// </summary>
        private PackedMemoryAddressList _packed;

        public MemoryAddressCollection()
        {
        }

        /// <summary>
        /// Total number of addresses.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (Pair<Type, MemoryAddressList> list in _lists)
                {
                    // Sums the per-type lists; for example, 3 addresses of one type and 2 of
                    // another give 5.
                    count += list.SecondItem.Count;
                }
                return count;
            }
        }

        public void Add(MemoryAddress address)
        {
            // A null address is ignored. Duplicates are not checked, so the same address can be
            // listed twice.
            if (address == null)
            {
                return;
            }
            // A subclass gets its own list, apart from its base type.
            Type type = address.GetType();
            Pair<Type, MemoryAddressList> target = null;
            foreach (Pair<Type, MemoryAddressList> list in _lists)
            {
                if (list.FirstItem == type)
                {
                    target = list;
                    break;
                }
            }
            if (target == null)
            {
                target = new Pair<Type, MemoryAddressList>(type, new MemoryAddressList());
                _lists.Add(target);
            }
            target.SecondItem.Add(address);
            // Clearing the cache is needed because the packed view was built from the old
            // contents.
            _packed = null;
        }

        public void Add(MemoryAddressCollection addresses)
        {
            if (addresses == null)
            {
                return;
            }
            // Re-adds the addresses one by one, so they join this collection's per-type lists and
            // each one clears the cache.
            foreach (Pair<Type, MemoryAddressList> list in addresses)
            {
                foreach (MemoryAddress address in list.SecondItem)
                {
                    Add(address);
                }
            }
        }

        public MemoryAddressList GetPackedAddresses(OperationType opType, uint rxBufferSize, uint txBufferSize, bool contigousOnly)
        {
            // A cached packing is reused only when all four settings match. For example, asking
            // again with a different rxBufferSize repacks and replaces the cache.
            if (_packed == null || !_packed.MatchesConfiguration(opType, rxBufferSize, txBufferSize, contigousOnly))
            {
                _packed = new PackedMemoryAddressList(this, opType, rxBufferSize, txBufferSize, contigousOnly);
            }
            return _packed;
        }

        public IEnumerator<Pair<Type, MemoryAddressList>> GetEnumerator()
        {
            return _lists.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
