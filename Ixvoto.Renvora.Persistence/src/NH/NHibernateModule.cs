using System;
using System.Web;

namespace Ixvoto.Renvora.Persistence.NH
{
    /// <summary>
    /// Gives each request its own NHibernate session: the session is opened at BeginRequest, then
    /// flushed and closed at EndRequest. It must be registered in the web configuration to take
    /// effect.
    /// </summary>
    public class NHibernateModule : IHttpModule
    {
        /// <summary>
        /// Initializes module. 
        /// </summary>
        /// <param name="context">
        /// <see cref="T:System.Web.HttpApplication"/> that provides access to methods, properties, and events common to all application objects within an ASP.NET application
        /// </param>
        public void Init(HttpApplication context)
        {
            context.BeginRequest += new System.EventHandler(context_BeginRequest);
            context.EndRequest += new System.EventHandler(context_EndRequest);
        }

        private void context_BeginRequest(System.Object sender, System.EventArgs e)
        {
            // Opening the session early ensures CloseSession finds one at the end of the request.
            NHibernateHelper.GetCurrentSession();
        }

        private void context_EndRequest(System.Object sender, System.EventArgs e)
        {
            NHibernateHelper.CloseSession();
        }
     
        public void Dispose()
        {
            //We don't need to do anything here
        }

    }
}
