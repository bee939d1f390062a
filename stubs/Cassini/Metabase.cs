// Stand-in for the outside Cassini configuration library: the registered applications, kept in
// the XML file named by the CASSINI_METABASE environment variable (default: CassiniMetabase.xml
// beside the program). A change of the file, by this or another process, raises MeatabaseFileUpdated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace CassiniConfiguration
{
    public class Metabase
    {
        public delegate void MetabaseUpdatedHandler(Metabase metabase);

        private const int FIRST_PORT = 8080;
        private static readonly object _synchronization = new object();
        private static MetabaseUpdatedHandler _updated;
        private static FileSystemWatcher _watcher;

        public Metabase()
        {
            Applications = new List<ApplicationEntry>();
        }

        public List<ApplicationEntry> Applications { get; set; }

        public static string ConfigFileLocation
        {
            get
            {
                return Environment.GetEnvironmentVariable("CASSINI_METABASE")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CassiniMetabase.xml");
            }
        }

        public static event MetabaseUpdatedHandler MeatabaseFileUpdated
        {
            add
            {
                lock (_synchronization)
                {
                    _updated += value;
                    if (_watcher == null)
                    {
                        string path = Path.GetFullPath(ConfigFileLocation);
                        _watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
                        _watcher.Changed += delegate { OnFileChanged(); };
                        _watcher.Created += delegate { OnFileChanged(); };
                        _watcher.EnableRaisingEvents = true;
                    }
                }
            }
            remove
            {
                lock (_synchronization)
                {
                    _updated -= value;
                }
            }
        }

        public static Metabase Load()
        {
            lock (_synchronization)
            {
                if (!File.Exists(ConfigFileLocation))
                    return new Metabase();
                using (FileStream stream = File.OpenRead(ConfigFileLocation))
                    return (Metabase)new XmlSerializer(typeof(Metabase)).Deserialize(stream);
            }
        }

        public void Save()
        {
            lock (_synchronization)
            {
                using (FileStream stream = File.Create(ConfigFileLocation))
                    new XmlSerializer(typeof(Metabase)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// Adds the application and saves the file; an application already registered under the
        /// same ID is replaced when replaceExisting is set, else refused.
        /// </summary>
        public void RegisterApplication(ApplicationEntry entry, bool replaceExisting)
        {
            int index = Applications.FindIndex(a => a.ApplicationID == entry.ApplicationID);
            if (index >= 0 && !replaceExisting)
                throw new ApplicationException(string.Format("Application {0} is already registered.", entry.ApplicationID));
            if (index >= 0)
                Applications[index] = entry;
            else
                Applications.Add(entry);
            Save();
        }

        public static ApplicationEntry UnregisterApplication(Guid applicationID)
        {
            Metabase metabase = Load();
            ApplicationEntry entry = metabase.Applications.Find(a => a.ApplicationID == applicationID);
            if (entry == null)
                throw new ApplicationException(string.Format("Application {0} is not registered.", applicationID));
            metabase.Applications.Remove(entry);
            metabase.Save();
            return entry;
        }

        /// <summary>
        /// The first port from 8080 on that no registered application uses and nothing listens on.
        /// </summary>
        public int FindFreeTcpPort()
        {
            for (int port = FIRST_PORT; port < IPEndPoint.MaxPort; port++)
            {
                if (!Applications.Exists(a => a.Port == port) && IsPortFree(port))
                    return port;
            }
            throw new ApplicationException("No free TCP port.");
        }

        public static bool IsPortFree(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            finally
            {
                listener.Stop();
            }
        }

        private static void OnFileChanged()
        {
            MetabaseUpdatedHandler handler = _updated;
            if (handler != null)
                handler(Load());
        }
    }
}
