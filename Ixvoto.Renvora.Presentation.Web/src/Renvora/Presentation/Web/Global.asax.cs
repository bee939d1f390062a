/*
 * Handles application and session lifecycle events for the web application. Start marks sixteen
 * business managers as WEB managers; End traces the runtime's shutdown reason, read by reflection;
 * Error traces the failure and the session keys, then redirects to the error page. Session start
 * traces the client, initializes SessionHelper and stores in Session["IsMobileApplication"]
 * whether the browser is a Windows CE mobile one. Session end removes the session's client
 * information from DataAcquisitionManager and closes the tracer.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using Ixvoto.Common;

using Ixvoto.Presentation.Common;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Trace;
using Ixvoto.Business;
using Ixvoto.Dictionary;

using Ixvoto.Enums;

using System.Collections.Generic;
using System.Reflection;
using Ixvoto.Presentation.Web.UC;


namespace Ixvoto.Renvora.Presentation.Web
{
	public class Global : System.Web.HttpApplication
	{
		protected void Application_Start(Object sender, EventArgs e)
		{
			Tracer.Trace(Ixvoto.Trace.TraceLevel.Info, "RENVORA WEB START");
            Tracer.Trace(Ixvoto.Trace.TraceLevel.Info, this, "Application_Start() at " + DateTime.Now.ToString(), null);

            // Each manager's Type is set to WEB once here, at application start, before any
            // request is handled.
            CommandManager.Type             = ManagerType.WEB;
            DataAcquisitionManager.Type     = ManagerType.WEB;
            LicenceManager.Type             = ManagerType.WEB;
            RealTimeManager.Type            = ManagerType.WEB;
            RoutingManager.Type             = ManagerType.WEB;
            SupervisorManager.Type          = ManagerType.WEB;
            AuthenticationManager.Type      = ManagerType.WEB;
            PlantInformationManager.Type    = ManagerType.WEB;
            SchedulerManager.Type           = ManagerType.WEB;
            NetworksGridManager.Type        = ManagerType.WEB;
            RecipientsManager.Type          = ManagerType.WEB;
            RVDManager.Type                 = ManagerType.WEB;
            AlarmClassesManager.Type        = ManagerType.WEB;
            ActivityLoggingManager.Type     = ManagerType.WEB;
            LayoutPageManager.Type          = ManagerType.WEB;
            AccountsManager.Type            = ManagerType.WEB;
		}


		protected void Application_End(Object sender, EventArgs e)
		{
			Tracer.Entering(this, "Application_End");

			// pull out the HttpRuntime._shutDownMessage and _shutDownStack
			// values using reflection to log as much information as possible
			// about why the app domain is being recycled.
			// These private fields are the .NET Framework's; a runtime without them (Mono) has no
			// shutdown reason to log, and the end is traced without it.
			string shutDownMessage = null;
			string shutDownStack = null;
			try
			{
				// Reads the private static _theRuntime field of HttpRuntime; if it is null the
				// method returns at once, so neither the shutdown lines nor the exiting trace are
				// written.
				HttpRuntime runtime = (HttpRuntime) typeof(HttpRuntime).InvokeMember(
					"_theRuntime",
					BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField,
					null, null, null);
				if( runtime == null )
				{
					return;
				}
				shutDownMessage = (string) runtime.GetType().InvokeMember("_shutDownMessage",
					BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField,
					null, runtime, null);
				shutDownStack = (string) runtime.GetType().InvokeMember("_shutDownStack",
					BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField,
					null, runtime, null);
			}
			catch (MissingFieldException)
			{
			}
			// If a field lookup failed, its value is still null and string.Format writes it as
			// empty text.
			Tracer.Trace(TraceLevel.Info, string.Format("Shutdown message: {0}", shutDownMessage));
			Tracer.Trace(TraceLevel.Info, string.Format("Shutdown stack: {0}", shutDownStack));
			Tracer.Exiting(this, "Application_End");
		}


		protected void Application_Error(Object sender, EventArgs e)
		{
			Exception exception = Server.GetLastError();
			// The sender is the HttpApplication, whose request path is logged with the error.
			string requestPath  = ((HttpApplication) sender).Request.FilePath;

            try
            {
                Tracer.Trace(TraceLevel.Error, this, "Application_Error at " + DateTime.Now + " on " + requestPath, exception);

                // Session is null for requests without session state, and in that case no keys are
                // traced.
                if (HttpContext.Current.Session != null)
                {
                    IEnumerator enumerator = HttpContext.Current.Session.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // The session enumerator yields keys, so each key name is traced, not its
                        // value.
                        String sessionItem = (String)enumerator.Current;
                        Tracer.Trace(TraceLevel.Info, this, "sessionItem: " + sessionItem, exception);

                        // The WebError check sits inside the loop, so with three session keys a
                        // stored WebError is traced three times.
                        if (Session["WebError"] != null)
                        {
                            Exception ex = (Exception)Session["WebError"];

                            Tracer.Trace(TraceLevel.Error, this, "WebError" + ": " + ex.Message, ex);
                        }
                    }
                }
            }
            finally
            {
                // The redirect is in finally, so it happens even if tracing throws; GetLastError
                // is read again for the error page.
                WebHelper wh = new WebHelper(Context);
                wh.RedirectToErrorPage(Server.GetLastError());
            }			
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
		}

		protected void Session_Start(Object sender, EventArgs e)
		{
			string sessionId = HttpContext.Current.Session.SessionID.ToString();

            Tracer.Trace(TraceLevel.Info, this, "Session_Start() ID: " + sessionId + " at " + DateTime.Now, null);

			string ipAddress	= HttpContext.Current.Request.UserHostAddress;
			string hostName		= HttpContext.Current.Request.UserHostName;
			string isLocal		= Convert.ToString(HttpContext.Current.Request.IsLocal);

			Tracer.Trace(TraceLevel.Info, this, "Request_IP_Address: " + ipAddress + ", Request_HostName: " + hostName + ", IsLocal: " + isLocal, null);


			// Traces the keys present in the new session.
			IEnumerator enumerator = Session.GetEnumerator();
			while (enumerator.MoveNext())
			{
				String sessionItem = (String)enumerator.Current;
				Tracer.Trace(TraceLevel.Info, this, "Session_Start_sessionItem: " + sessionItem, null);
			}

			// Initialize SessionHelper fields
			SessionHelper sh = new SessionHelper(Context);
			// SessionHelper fields are initialized once per session, before the user agent check.
			sh.Initialize();

            // A missing user agent becomes an empty string, so the checks below read false rather
            // than throwing.
            string userAgent = Request.UserAgent ?? string.Empty;
            // Mobile means the agent contains "Windows CE" plus one of PPC, Smartphone or
            // IEMobile, matched case-sensitively; e.g. "Windows CE; IEMobile" is mobile and
            // "IEMobile" alone is desktop.
            if (
                (userAgent.IndexOf("Windows CE") > -1)
                &&
                ((userAgent.IndexOf("PPC") > -1) || (userAgent.IndexOf("Smartphone") > -1) || (userAgent.IndexOf("IEMobile") > -1))
                )
            {
                Session["IsMobileApplication"]    = true;
                Tracer.Trace(TraceLevel.Info, this, "IS_MOBILE_APPLICATION");
            }
            else
            {
                Session["IsMobileApplication"]    = false;
                Tracer.Trace(TraceLevel.Info, this, "IS_DESKTOP_APPLICATION");
            }
		}
	
		protected void Session_End(Object sender, EventArgs e)
		{
			// HttpContext.Current can be null when a session ends outside a request, such as on
			// timeout; then only a trace line is written.
			if (HttpContext.Current != null)
			{
				string sessionId = HttpContext.Current.Session.SessionID.ToString();

                Tracer.Trace(TraceLevel.Info, this, "Session_End ID: " + sessionId + " at " + DateTime.Now, null);

				IEnumerator enumerator = Session.GetEnumerator();
				while (enumerator.MoveNext())
				{
					String sessionItem = (String)enumerator.Current;
					Tracer.Trace(TraceLevel.Info, this, "Session_Start_sessionItem:" + sessionItem, null);
				}

				try
				{
					// Client information is keyed by the session id.
					DataAcquisitionManager.Instance.RemoveClientInformations(sessionId);
				}
				catch(Exception ex)
				{
                    // A failed removal is traced and turned into a localized ApplicationException
                    // for the error page redirect.
                    SessionHelper sh = new SessionHelper(Context);

                    ApplicationException aex = new ApplicationException(DictionaryFacade.GetDictionaryItem(sh.CultureCode, 1, 1059));

                    Tracer.Trace(TraceLevel.Error, this, "Session_End", ex);

					WebHelper wh = new WebHelper(Context);
                    wh.RedirectToErrorPage(aex);
				}

			}
			else
			{
                Tracer.Trace(TraceLevel.Info, this, "Session_End - HttpContext.Current==NULL", null);
			}

			// The tracer is closed at every session end, whichever branch ran.
			Tracer.Close();
		}
	}
}
