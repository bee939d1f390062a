/*
 * Database-layer exception. Constructors that take an exception link that exception's inner
 * exception when present, otherwise the exception itself, and a message argument gets ex.Message
 * appended in brackets.
 */
using System;

namespace Ixvoto.Renvora.Common
{
	public class DbException : System.ApplicationException
	{
		public DbException() : base() {}
		public DbException(string message) : base( message ) {}
		public DbException(Exception ex) : base (ex.Message, ex.InnerException == null ? ex : ex.InnerException) { }
		public DbException(string message, Exception ex) : base ( message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException) { }
	}
}
