using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixvoto.Scheduler
{
	/// <summary>
	/// Queue kept in the order of its items' CompareTo; an item goes after the items it compares
	/// equal to, so equal items leave in the order they came. Not thread safe.
	/// </summary>
	public class SortedQueue<T> : IEnumerable<T>
	{
		private readonly List<T> _items = new List<T>();
		private readonly IComparer<T> _comparer = Comparer<T>.Default;

		public int Count
		{
			get { return _items.Count; }
		}

		public void Enqueue(T item)
		{
			int index = _items.Count;
			while (index > 0 && _comparer.Compare(_items[index - 1], item) > 0)
			{
				index--;
			}
			_items.Insert(index, item);
		}

		/// <summary>
		/// The first item; throws when the queue is empty.
		/// </summary>
		public T Peek()
		{
			return _items[0];
		}

		public bool Remove(T item)
		{
			return _items.Remove(item);
		}

		public bool Contains(T item)
		{
			return _items.Contains(item);
		}

		public void Clear()
		{
			_items.Clear();
		}

		public ReadOnlyCollection<T> AsReadOnly()
		{
			return _items.AsReadOnly();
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
