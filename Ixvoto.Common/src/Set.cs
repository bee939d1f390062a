/*
 * Keeps each distinct item once, in first-seen order: the HashSet turns away repeats while the
 * List records order, and enumeration walks only the List.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Read-only set of distinct values, enumerated in the order they were first given.
    /// </summary>
    public sealed class Set<T> : IEnumerable<T>
    {
        public static readonly Set<T> Empty = new Set<T>(new T[0]);

        private readonly List<T> _items = new List<T>();
        private readonly HashSet<T> _lookup = new HashSet<T>();

        public Set(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                // HashSet.Add returns false for a repeat, so items 2, 1, 2 keep 2, 1.
                if (_lookup.Add(item)) _items.Add(item);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
