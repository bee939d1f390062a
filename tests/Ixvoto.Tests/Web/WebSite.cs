using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Ixvoto.Tests.Web
{
    /// <summary>
    /// The web application (Ixvoto.Renvora.Presentation.Web/site with the program's assemblies in its bin folder) served by
    /// CassiniService on a free port of 127.0.0.1, as the README runs it; one browser session
    /// (cookies) per instance.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        private readonly Process _server;
        private readonly string _root;
        private readonly CookieContainer _cookies = new CookieContainer();

        public int Port { get; private set; }

        /// <summary>
        /// The site folder the server serves.
        /// </summary>
        public string Root { get { return _root; } }

        /// <summary>
        /// The address of the last page after the redirects.
        /// </summary>
        public Uri Url { get; private set; }

        private string _last = String.Empty;

        public WebSite()
        {
            string main = AppDomain.CurrentDomain.BaseDirectory;
            while (main != null && !Directory.Exists(Path.Combine(main, "Ixvoto.Renvora.Presentation.Web/site"))) main = Path.GetDirectoryName(main);
            if (main == null) throw new InvalidOperationException("Ixvoto.Renvora.Presentation.Web/site not found above " + AppDomain.CurrentDomain.BaseDirectory);

            _root = Path.Combine(Path.GetTempPath(), "renvora-site-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(main, "Ixvoto.Renvora.Presentation.Web/site"), _root);
            string bin = Path.Combine(_root, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(Path.Combine(main, "bin")))
            {
                string name = Path.GetFileName(file);
                bool program = name.EndsWith(".dll") || name.EndsWith(".config") || name == "hibernate.cfg.xml";
                bool testing = name.StartsWith("xunit") || name.StartsWith("Microsoft.TestPlatform") || name.StartsWith("Microsoft.VisualStudio") || name.StartsWith("Ixvoto.Tests");
                if (program && !testing) File.Copy(file, Path.Combine(bin, name));
            }

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The server runs until a line arrives on its input, which stays open until Dispose.
            _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" /run \"{1}\" Index.aspx {2} nobrowser", Path.Combine(main, "bin/CassiniService.exe"), _root, Port))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            for (int i = 0; i < 300; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Dispose();
            throw new InvalidOperationException("CassiniService did not start on port " + Port);
        }

        /// <summary>
        /// The page at the path after the redirects, as the browser session sees it.
        /// </summary>
        public string Get(string path)
        {
            return Send(path, null);
        }

        /// <summary>
        /// Posts the form of the last page, as a browser does: its hidden and text fields, changed by
        /// the given values (a button's name with its text clicks it), with the postback target.
        /// </summary>
        public string Post(string path, IDictionary<string, string> values, string eventTarget = "")
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(_last, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]*)\""), value = Regex.Match(input.Value, "value=\"([^\"]*)\""), type = Regex.Match(input.Value, "type=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (name.Success && (!type.Success || Regex.IsMatch(type.Groups[1].Value, "^(hidden|text|password)$", RegexOptions.IgnoreCase)))
                    fields[WebUtility.HtmlDecode(name.Groups[1].Value)] = value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : String.Empty;
            }
            foreach (KeyValuePair<string, string> value in values) fields[value.Key] = value.Value;
            fields["__EVENTTARGET"] = eventTarget;
            if (!fields.ContainsKey("__EVENTARGUMENT")) fields["__EVENTARGUMENT"] = String.Empty;
            return Send(path, String.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? String.Empty))));
        }

        /// <summary>
        /// The fields of a step's two date-time pickers (UcDateTimeFrom, UcDateTimeTo), as a browser posts them.
        /// </summary>
        public static Dictionary<string, string> Period(DateTime from, DateTime to)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (KeyValuePair<string, DateTime> picker in new Dictionary<string, DateTime> { { "UcDateTimeFrom", from }, { "UcDateTimeTo", to } })
            {
                string name = "ctl00$ContentArea$" + picker.Key + "$";
                fields[name + "yearValue"] = picker.Value.Year.ToString();
                fields[name + "monthValue"] = picker.Value.Month.ToString();
                fields[name + "dayValue"] = picker.Value.Day.ToString();
                fields[name + "hourValue"] = picker.Value.Hour.ToString();
                fields[name + "minuteValue"] = picker.Value.Minute.ToString();
            }
            return fields;
        }

        /// <summary>
        /// Signs in on the login page; the page the login leads to.
        /// </summary>
        public string Login(string user = "Administrator", string password = "admin")
        {
            Get("/Login.aspx");
            return Post("/Login.aspx", new Dictionary<string, string> { { "UC_Login1$tbUserName", user }, { "UC_Login1$tbPassword", password }, { "UC_Login1$btnLogin", "Login" } });
        }

        private string Send(string path, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + Port + path);
            request.CookieContainer = _cookies;
            request.Timeout = 300000;
            if (form != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                Url = response.ResponseUri;
                return _last = reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            try
            {
                _server.StandardInput.WriteLine();
                if (!_server.WaitForExit(10000)) _server.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            catch (IOException)
            {
                // The server has ended already.
            }
            try { Directory.Delete(_root, true); }
            catch (IOException) { }
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
