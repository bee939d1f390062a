// Part of the Cassini stand-in: one HTTP request of HttpListener as ASP.NET sees it. The
// response is kept in memory and sent whole at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;

namespace Cassini
{
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpListenerContext _context;
        private readonly string _virtualPath;
        private readonly string _physicalPath;
        private readonly MemoryStream _body = new MemoryStream();
        private bool _ended;

        public ListenerWorkerRequest(HttpListenerContext context, string virtualPath, string physicalPath)
        {
            _context = context;
            _virtualPath = virtualPath.TrimEnd('/');
            if (_virtualPath.Length == 0)
                _virtualPath = "/";
            _physicalPath = physicalPath;
        }

        #region Request

        public override string GetUriPath() { return _context.Request.Url.AbsolutePath; }

        public override string GetQueryString()
        {
            string query = _context.Request.Url.Query;
            return query.StartsWith("?") ? query.Substring(1) : query;
        }

        public override string GetRawUrl() { return _context.Request.RawUrl; }

        public override string GetHttpVerbName() { return _context.Request.HttpMethod; }

        public override string GetHttpVersion() { return "HTTP/" + _context.Request.ProtocolVersion; }

        public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }

        public override int GetRemotePort() { return _context.Request.RemoteEndPoint.Port; }

        public override string GetLocalAddress() { return _context.Request.LocalEndPoint.Address.ToString(); }

        public override int GetLocalPort() { return _context.Request.LocalEndPoint.Port; }

        public override string GetServerName() { return _context.Request.Url.Host; }

        public override string GetAppPath() { return _virtualPath; }

        public override string GetAppPathTranslated() { return _physicalPath; }

        public override string GetFilePath() { return GetUriPath(); }

        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }

        public override string GetPathInfo() { return string.Empty; }

        public override string MapPath(string virtualPath)
        {
            string relative = virtualPath.Length > _virtualPath.Length && virtualPath.StartsWith(_virtualPath)
                ? virtualPath.Substring(_virtualPath.Length) : virtualPath;
            return Path.Combine(_physicalPath, relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index)
        {
            return _context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return _context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();
            foreach (string name in _context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new string[] { name, _context.Request.Headers[name] });
            }
            return headers.ToArray();
        }

        public override string GetServerVariable(string name)
        {
            // Only SERVER_SOFTWARE has a value here, and every other server variable reads as
            // empty, where a full host answers many of them.
            return name == "SERVER_SOFTWARE" ? "Cassini" : string.Empty;
        }

        public override byte[] GetPreloadedEntityBody() { return null; }

        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return _context.Request.InputStream.Read(buffer, 0, size);
        }

        public override int ReadEntityBody(byte[] buffer, int offset, int size)
        {
            return _context.Request.InputStream.Read(buffer, offset, size);
        }

        public override bool IsSecure() { return false; }

        #endregion

        #region Response

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // These headers from ASP.NET are dropped and left to HttpListener, and the length sent
            // is set from the buffered body in EndOfRequest.
            switch (name.ToLowerInvariant())
            {
                case "content-length":
                case "transfer-encoding":
                case "connection":
                case "keep-alive":
                case "date":
                case "server":
                    return;
                case "content-type":
                    _context.Response.ContentType = value;
                    return;
                default:
                    _context.Response.AppendHeader(name, value);
                    return;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                _body.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            // Sending a file by handle is not supported here and throws, where a full worker
            // request sends the file's bytes.
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush)
        {
            // A flush that is not final sends nothing here, so Response.Flush output reaches the
            // client only when the request ends, unlike a host that sends each flush.
            if (finalFlush)
                EndOfRequest();
        }

        public override void EndOfRequest()
        {
            if (_ended)
                return;
            _ended = true;
            _context.Response.ContentLength64 = _body.Length;
            _body.WriteTo(_context.Response.OutputStream);
            _context.Response.Close();
        }

        public override void CloseConnection()
        {
            EndOfRequest();
        }

        #endregion
    }
}
