// Stand-in for the outside Cassini web server (Cassini.Server), which can't be had here.
// Debian's xsp4 (mono-xsp4) does not start on this Mono (its TLS types are gone), so the
// application is hosted with ASP.NET's own hosting API (System.Web.Hosting): the server
// creates the application's domain and an HttpListener on 127.0.0.1 inside it hands every
// request to HttpRuntime. The application's bin folder must hold Cassini.dll.
using System;
using System.Web.Hosting;

namespace Cassini
{
    public class Server
    {
        private readonly string _virtualPath;
        private readonly string _physicalPath;
        private readonly string _defaultDocument;
        private ListenerHost _host;

        public Server(int port, string virtualPath, string physicalPath, string defaultDocument)
        {
            Port = port;
            _virtualPath = virtualPath;
            _physicalPath = physicalPath;
            _defaultDocument = defaultDocument;
        }

        public int Port { get; private set; }

        /// <summary>
        /// Starts serving; returns when the listener accepts connections.
        /// </summary>
        public void Start()
        {
            _host = (ListenerHost)ApplicationHost.CreateApplicationHost(typeof(ListenerHost), _virtualPath, _physicalPath);
            _host.Start(Port, _virtualPath, _physicalPath, _defaultDocument);
        }

        public void Stop()
        {
            if (_host == null)
                return;
            _host.Stop();
            _host = null;
        }
    }
}
