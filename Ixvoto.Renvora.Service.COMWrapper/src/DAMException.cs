using System;

namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// A failure of a call to the DAM server, raised by DAMWrapper. Like the other server exceptions
	/// (QUAROROException, PlantException) it unwraps one level of inner exception.
	/// </summary>
	[Serializable()]
	public class DAMException : ApplicationException
	{
		public DAMException() : base() {}
		public DAMException(string message) : base( message ) {}
		public DAMException(string message, Exception ex) : base ( message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException) { }
	}
}
