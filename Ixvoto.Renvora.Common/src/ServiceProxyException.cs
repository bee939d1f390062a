/*
 * Serializable exception for service proxy failures, built from a plain message, a .NET exception
 * or a WCF ExceptionDetail.
 */
using System;
using System.ServiceModel;

namespace Ixvoto.Renvora.Common
{
	/// <summary>
	/// Summary description for ServiceProxyException.
	/// </summary>
	[Serializable()]
	public class ServiceProxyException : ApplicationException
	{
		public ServiceProxyException() : base() {}
		public ServiceProxyException(string message) : base( message ) {}
		public ServiceProxyException(Exception ex) : base (ex.Message, ex.InnerException == null ? ex : ex.InnerException) { }
        /// <summary>
        /// ExceptionDetail is not an Exception, so a new Exception is built from the inner detail's
        /// message when there is one, otherwise from the detail's own message.
        /// </summary>
        public ServiceProxyException(ExceptionDetail ex) : base(ex.Message, ex.InnerException == null ? new Exception(ex.Message) : new Exception(ex.InnerException.Message)) { }
		public ServiceProxyException(string message, Exception ex) : base ( message + "[" + ex.Message + "]", ex.InnerException == null ? ex : ex.InnerException) { }
	}
}
