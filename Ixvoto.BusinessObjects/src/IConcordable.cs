namespace Ixvoto.BusinessObjects
{
	/// <summary>
	/// Provides an interface to be implemented by every instance that needs to check if
	/// it concords with himself or another instance based on some kind of behavior.
	/// </summary>
	public interface IConcordable<T>
	{
		/// <summary>
		/// Indicates if this instance concords with the specified other instance or, if the other
		/// instance is null, if this instance concords with itself.
		/// </summary>
		/// <param name="other">The other instance to test with or null if the instance should
		/// test with itself.</param>
		/// <returns>True if this item concords with itself or with the specified other instance,
		/// false otherwise.</returns>
		bool ConcordsWith(T other);
	}
}
