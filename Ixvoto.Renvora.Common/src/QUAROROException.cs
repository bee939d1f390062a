/*
 * Serializable exception whose constructors, when given an exception, take its message and link
 * its inner exception when present, otherwise the exception itself; a string argument gets
 * ex.Message appended in brackets.
 */
using System;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class QUAROROException : ApplicationException
	{
		public QUAROROException() : base() {}
		public QUAROROException(string message) : base( message ) {}
		public QUAROROException(Exception ex) : base (ex.Message, ex.InnerException == null ? ex : ex.InnerException) { }
		public QUAROROException(string message, Exception ex) : base ( message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException) { }
	}
}
