namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
	using System;

	/// <summary>
	/// An item sorted by a number given with it.
	/// </summary>
	public class ComparableItem<T> : IComparable<ComparableItem<T>>
	{
		private T item;
		private int key;

		public ComparableItem(T item, int key)
		{
			this.item = item;
			this.key = key;
		}

		public T Item
		{
			get { return item; }
		}

		public int CompareTo(ComparableItem<T> other)
		{
			return key.CompareTo(other.key);
		}
	}
}
