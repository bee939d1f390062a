// Part of the Cassini stand-in: lives in the ASP.NET application's domain, accepts the HTTP
// requests on 127.0.0.1 and hands each to HttpRuntime.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

namespace Cassini
{
    public class ListenerHost : MarshalByRefObject
    {
        private HttpListener _listener;
        private string _virtualPath;
        private string _physicalPath;
        private string _defaultDocument;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Start(int port, string virtualPath, string physicalPath, string defaultDocument)
        {
            _virtualPath = virtualPath.EndsWith("/") ? virtualPath : virtualPath + "/";
            _physicalPath = physicalPath;
            _defaultDocument = defaultDocument;
            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}{1}", port, _virtualPath));
            _listener.Prefixes.Add(string.Format("http://localhost:{0}{1}", port, _virtualPath));
            _listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
            HttpRuntime.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(Process, context);
            }
        }

        private void Process(object state)
        {
            HttpListenerContext context = (HttpListenerContext)state;
            try
            {
                // The application root asks for the default document.
                string path = context.Request.Url.AbsolutePath;
                if (path == _virtualPath || path + "/" == _virtualPath)
                {
                    context.Response.Redirect(_virtualPath + _defaultDocument);
                    context.Response.Close();
                    return;
                }
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context, _virtualPath, _physicalPath));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
