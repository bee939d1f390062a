// Stand-in for the outside Cassini configuration library: one ASP.NET application registered
// with the web server, as kept in the metabase file.
using System;
using System.IO;

namespace CassiniConfiguration
{
    [Serializable]
    public class ApplicationEntry
    {
        public ApplicationEntry()
        {
        }

        public ApplicationEntry(Guid applicationID, string friendlyName, string frameworkVersion, int port, string physicalPath, string defaultDocument, bool keepRunning)
        {
            ApplicationID = applicationID;
            FriendlyName = friendlyName;
            // No version given means the version of the runtime that registers it.
            FrameworkVersion = string.IsNullOrEmpty(frameworkVersion) ? Environment.Version.ToString(2) : frameworkVersion;
            Port = port;
            PhysicalPath = physicalPath;
            DefaultDocument = defaultDocument;
            KeepRunning = keepRunning;
        }

        public Guid ApplicationID { get; set; }

        public string FriendlyName { get; set; }

        public string FrameworkVersion { get; set; }

        public int Port { get; set; }

        public string PhysicalPath { get; set; }

        public string DefaultDocument { get; set; }

        public bool KeepRunning { get; set; }

        /// <summary>
        /// The friendly name, else the name of the application's folder.
        /// </summary>
        public string GetFriendlyName()
        {
            if (!string.IsNullOrEmpty(FriendlyName))
                return FriendlyName;
            return new DirectoryInfo(PhysicalPath).Name;
        }

        public string GetLocalhostUrl()
        {
            return string.Format("http://127.0.0.1:{0}/{1}", Port, DefaultDocument);
        }
    }
}
