using System;
using NHibernate;
using System.Web;
using Ixvoto.Trace;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using NHibernate.Cfg;

namespace Ixvoto.Renvora.Persistence.NH
{
    /// <summary>
    /// Builds one session factory per process and hands out sessions. Inside a web request there is
    /// one session per HttpContext. Outside a request there is a single static session shared by
    /// all threads; it is opened under a lock, so racing threads do not each open one.
    /// </summary>
    public sealed class NHibernateHelper
    {
        private const string CurrentSessionKey = "nhibernate.current__session";
       
        private static readonly ISessionFactory sessionFactory;
        private static ISession _session;
        private static readonly object _sessionLock = new object();
        private const string HIBERNATE_CONNECTION_STRING = "connection.connection_string";


        /// <summary>
        /// Runs once per AppDomain. The connection string is read from the NHibernate
        /// configuration, rewritten and set back before the factory is built, so every session uses
        /// the rewritten string.
        /// </summary>
        static NHibernateHelper()
        {
            Configuration config = new Configuration();
            config.Configure();
            string conString =(string) config.Properties[HIBERNATE_CONNECTION_STRING];
            conString = conString.Replace("XXXXXX", "<db-password>");
            // Remove comes before Add because Add throws on a key that already exists.
            config.Properties.Remove(HIBERNATE_CONNECTION_STRING);
            config.Properties.Add(HIBERNATE_CONNECTION_STRING,conString);
            sessionFactory = config.BuildSessionFactory();
        }

        public static ISession GetCurrentSession()
        {
            if (HttpContext.Current != null)
            {
                HttpContext context = HttpContext.Current;

                ISession currentSession = context.Items[CurrentSessionKey] as ISession;
              
                // The first call in a request opens the session and stores it in the request
                // items. Later calls in the same request get that same session back.
                if (currentSession == null)
                {
                    currentSession = sessionFactory.OpenSession();
                    context.Items[CurrentSessionKey] = currentSession;
                }

                return currentSession;
            }
            else
            {
                // Outside a request, a closed static session is replaced with a new one. Callers
                // may therefore hold an older, closed instance.
                lock (_sessionLock)
                {
                    if (_session == null || !_session.IsOpen)
                        _session = sessionFactory.OpenSession();

                    return _session;
                }
            }
        }

        /// <summary>
        /// True when the session is the shared one GetCurrentSession hands out: the request's, or
        /// the one outside a request.
        /// </summary>
        public static bool IsCurrentSession(ISession session)
        {
            if (HttpContext.Current != null)
                return ReferenceEquals(HttpContext.Current.Items[CurrentSessionKey], session);
            lock (_sessionLock)
                return ReferenceEquals(_session, session);
        }

        /// <summary>
        /// Requires HttpContext.Current. Calling this outside a request throws
        /// NullReferenceException. Flushes pending changes before closing, so unsaved edits made in
        /// the request are written at the end of the request.
        /// </summary>
        public static void CloseSession()
        {
            HttpContext context = HttpContext.Current;
            ISession currentSession = context.Items[CurrentSessionKey] as ISession;

            if (currentSession == null)
            {
                // No current session
                return;
            }
            else
            {
                currentSession.Flush();
                currentSession.Close();
                context.Items.Remove(CurrentSessionKey);
            }

            
        }


        /// <summary>
        /// The caller owns the returned session and must close it, for example with
        /// CloseSeparatedSession. It is not tracked per request.
        /// </summary>
        public static ISession GetSeparatedSession()
        {
            ISession session = sessionFactory.OpenSession();

            return session;
        }
        
        public static void CloseSeparatedSession(ISession separatedSession)
        {
            if (separatedSession != null )
            {
                separatedSession.Close();
            }
        }
        public static void CloseSessionFactory()
        {
            if (sessionFactory != null)
            {
                sessionFactory.Close();
            }
        }
    }
}
