using System;

namespace Ixvoto.Renvora.Service.COMWrapper
{
	/// <summary>
	/// A failure of a call to the CDM server, raised by CDMWrapper. Like the other server exceptions
	/// (QUAROROException, PlantException) it unwraps one level of inner exception.
	/// </summary>
	[Serializable()]
	public class CDMException : ApplicationException
	{
		public CDMException() : base() {}
		public CDMException(string message) : base( message ) {}
		public CDMException(string message, Exception ex) : base ( message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException) { }
	}
}
