/*
 * Installs the executable as an automatically started LocalSystem service named after the
 * assembly's title and product, and performs the related machine setup. Install handles
 * reinstalling over an existing service by backing up the .InstallState file and clearing its
 * child installers. It then lowers two TCP registry defaults, creates the ASP.NET temporary files
 * folder and adds Start-menu shortcuts. Commit sends a notification request, restores the
 * backed-up install state when the two files differ in size, touches the metabase file and starts
 * the service if it is not already running or starting. Uninstall restores the backup, removes the
 * shortcuts and their empty folders, sends a notification and touches the metabase file.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using IWshRuntimeLibrary;
using System.Net;
using System.Threading;
using System.IO;
using System.Reflection;
using Microsoft.Win32;


namespace CassiniService
{
    /// <summary>
    /// RunInstallerAttribute(true) makes installation tools that inspect this assembly run this
    /// installer.
    /// </summary>
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        #region Private Members

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        internal System.ServiceProcess.ServiceInstaller serviceInstaller1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Filled by the static constructor; index 0 is the About shortcut and index 1 the Restart
        /// shortcut, matching their use in CreateShortcuts.
        /// </summary>
        private static readonly string[] shortcuts;        // Must correspond with the shortcuts below
        private static readonly string clrVersion;
        /// <summary>
        /// Appended after the runtime major version in ProductVersionPrefix.
        /// </summary>
        private const string productReleaseMark = "GA-R01";
        /// <summary>
        /// Placed before the runtime major version in ProductVersionPrefix.
        /// </summary>
        private const string productVersionIDPrefix = "CWS";
        /// <summary>
        /// Subfolder beneath the Start-menu Programs folder that holds the shortcuts;
        /// CleanupIconFolders removes its two levels when they are empty.
        /// </summary>
        private const string IconsRelativePath = @"ObnoRel\Cassini Web Server";

        /// <summary>
        /// wininet call that reports whether the machine considers itself connected; used to skip
        /// notification requests when offline.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        #endregion

        #region Instance Methods

        /// <summary>
        /// Replaces the placeholder names set in InitializeComponent with values from assembly
        /// attributes; it must run after InitializeComponent, which creates serviceInstaller1.
        /// </summary>
        public ProjectInstaller()
        {
            this.InitializeComponent();
            this.serviceInstaller1.DisplayName = AssemblyProduct;
            this.serviceInstaller1.ServiceName = ServiceName;
        }


        #endregion

        #region Service Properties
        static private Assembly ServiceAssembly { get { return typeof(ProjectInstaller).Assembly; } }

        /// <summary>
        /// Program's HasDedicatedVersionOfCassini compares service names against this value to skip
        /// this service.
        /// </summary>
        static public string ServiceName { get { return AssemblyTitle; } }

        /// <summary>
        /// Requires the assembly to carry an AssemblyTitleAttribute; without one, attributes[0]
        /// throws IndexOutOfRangeException.
        /// </summary>
        static private string AssemblyTitle 
        {
            get 
            {
                object[] attributes = ServiceAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)attributes[0];
                return attribute.Title;
            }
        }
        /// <summary>
        /// Requires the assembly to carry an AssemblyProductAttribute, for the same reason as
        /// AssemblyTitle.
        /// </summary>
        static private string AssemblyProduct
        {
            get 
            {
                object[] attributes = ServiceAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                AssemblyProductAttribute attribute = (AssemblyProductAttribute)attributes[0];
                return attribute.Product;
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region InitializeComponent
        /// <summary>
        /// Configures the service to run as LocalSystem with automatic start and registers both
        /// child installers. Install may clear them again when the service already exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.DisplayName = "<Set at runtime to Assembly Product>";
            this.serviceInstaller1.ServiceName = "<Set at runtime to Aseembly Title>";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});
        }
        #endregion

        #region IsServicePresent

        /// <summary>
        /// Looks for an installed service with this installer's name; Install uses the result to
        /// detect a reinstall.
        /// </summary>
        bool IsServicePresent()
        {
            ServiceController[] serviceControllers = ServiceController.GetServices();
            foreach (ServiceController sc in serviceControllers)
            {
                if (sc.ServiceName == this.serviceInstaller1.ServiceName)
                    return true;
            }
            return false;
        }
        #endregion

        #region App Folder
        /// <summary>
        /// Path of the executing assembly; its folder holds the install-state file and the shortcut
        /// targets.
        /// </summary>
        static private string CassiniServerPath
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().Location;
            }
        }
        static private string CassiniServerFolder
        {
            get
            {
                FileInfo exeInfo = new FileInfo(CassiniServerPath);
                return exeInfo.DirectoryName;
            }
        }
        #endregion

        #region IconFolder
        /// <summary>
        /// Keeps the last two segments of the current user's Programs folder, e.g. a path ending in
        /// "Start Menu\Programs" yields "Start Menu\Programs", so it can be re-rooted under
        /// ALLUSERSPROFILE. It assumes at least two segments.
        /// </summary>
        static public string StartMenuProgramsPart
        {
            get
            {
                string menuProgramsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs);
                string[] folderParts = menuProgramsFolder.Split('\\');
                return folderParts[folderParts.Length - 2] + @"\" + folderParts[folderParts.Length - 1];
            }
        }
        /// <summary>
        /// For example, ALLUSERSPROFILE of "C:\ProgramData" gives C:\ProgramData\Start
        /// Menu\Programs followed by IconsRelativePath.
        /// </summary>
        static private string IconFolder
        {
            get
            {

                // If Program Programs folder in ALLUSERSPROFILE exists, use that.
                // Otherwise, pull the special folder name from .NET

                string result = System.Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
                if (result == null || result.Length == 0)
                {
                    result = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs);
                }
                else
                {
                    result = Path.Combine(result, StartMenuProgramsPart);
                }
                result = Path.Combine(result, IconsRelativePath);
                return result;
            }
        }
        #endregion

        static private string ExeFileNameWithoutExtension
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }
        }
        /// <summary>
        /// The installer's saved-state file beside the executable, named from the assembly's simple
        /// name plus ".InstallState".
        /// </summary>
        static private string InstallStateFilePath
        {
            get
            {
                return Path.Combine(CassiniServerFolder, ExeFileNameWithoutExtension + ".InstallState");
            }
        }
        /// <summary>
        /// Backup copy of the state file with ".original" appended; Install creates it, Commit may
        /// copy it back, and Uninstall moves it back.
        /// </summary>
        static private string InstallStateBakFilePath
        {
            get
            {
                return InstallStateFilePath + ".original";
            }
        }

        static ProjectInstaller()
        {
            // Format templates whose {0} receives the runtime's major.minor version, e.g. "Restart
            // Cassini for ASP.NET 2.0 Service" on 2.0.50727.
            shortcuts = new string[]
                {
                    "About Cassini Web Server for ASP.NET {0}",            // Must correspond with the shortcuts below
                    "Restart Cassini for ASP.NET {0} Service",
                };

            clrVersion = Environment.Version.ToString(2);
            for (int i = 0; i < shortcuts.Length; i++)
            {
                shortcuts[i] = string.Format(shortcuts[i], clrVersion);
            }
 
        }
        static string GetShortcutPath(string shortcutName)
        {
            return Path.Combine(IconFolder, shortcutName + ".lnk");
        }
        /// <summary>
        /// An existing .lnk is left untouched; otherwise the shortcut is written through the WSH
        /// shell COM object.
        /// </summary>
        static void CreateProgramIcon(string targetPath, string shortcutName, string iconLocation, string description)
        {
            string fullShortcutName = GetShortcutPath(shortcutName);
            if (File.Exists(fullShortcutName))
                return;

            IWshRuntimeLibrary.WshShell wsh = new WshShell();
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(fullShortcutName);
            sc.TargetPath = targetPath;
            sc.Description = description;
            sc.IconLocation = iconLocation;
            sc.Save();
        }

        /// <summary>
        /// Returns true only when every shortcut file already exists.
        /// </summary>
        static bool ShortcutsAlreadyThere()
        {
            foreach (string shortcut in shortcuts)
            {
                string fullShortcutName = GetShortcutPath(shortcut);
                if( !File.Exists(fullShortcutName) )
                    return false;
            }
            return true;
        }
        /// <summary>
        /// If any shortcut is missing, the folder is created as needed and each missing shortcut is
        /// written; existing ones are skipped by CreateProgramIcon. Targets are AboutCassini.htm
        /// and RestartCassiniService.bat in the executable's folder.
        /// </summary>
        void CreateShortcuts()
        {
            if (ShortcutsAlreadyThere())
                return;

            if (!Directory.Exists(IconFolder))
                Directory.CreateDirectory(IconFolder);

            string targetPath = Path.Combine(CassiniServerFolder, @"AboutCassini.htm");
            string iconLocation = Path.Combine(CassiniServerFolder, @"Help.ico");
            CreateProgramIcon(targetPath, shortcuts[0], iconLocation, "Read this document about Cassini features.");

            targetPath = Path.Combine(CassiniServerFolder, @"RestartCassiniService.bat");
            iconLocation = Path.Combine(CassiniServerFolder, @"Cog.ico");
            CreateProgramIcon(targetPath, shortcuts[1], iconLocation, "Restart Cassini ASP.NET Service.");
        }
        /// <summary>
        /// Deletes the icon folder only when empty, then its parent only when that is empty too,
        /// since DirectoryInfo.Delete without recursion throws on a non-empty folder. The parent
        /// check runs after the child may have been removed.
        /// </summary>
        static void CleanupIconFolders()
        {
            DirectoryInfo di = new DirectoryInfo(IconFolder);
            if (di.Exists)
            {
                if (di.GetFiles().Length == 0 && di.GetDirectories().Length == 0)
                    di.Delete();
            }
            DirectoryInfo pdi = di.Parent;
            if (pdi.Exists)
            {
                if (pdi.GetFiles().Length == 0 && pdi.GetDirectories().Length == 0)
                    pdi.Delete();
            }
        }
        static void RemoveShortcuts()
        {
            foreach (string shortcut in shortcuts)
            {
                string fullShortcutName = GetShortcutPath(shortcut);
                if( File.Exists(fullShortcutName) )
                    File.Delete(fullShortcutName);
            }
            CleanupIconFolders();
        }

        /// <summary>
        /// Changes only values still at the defaults assumed here: TcpTimedWaitDelay from 240 to 30
        /// seconds and MaxUserPort from 5000 to 65534; values that are missing read as those
        /// defaults and are set. A shorter TIME_WAIT lets ports released by stopped servers become
        /// free sooner. If the key cannot be opened, nothing changes.
        /// </summary>
        static void UpdateTcpSettings()
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters", true))
            {
                if (k == null)
                    return;
                bool updateNeeded = false;
                int wait = (int)k.GetValue("TcpTimedWaitDelay", 240);
                if (wait == 240)
                {
                    k.SetValue("TcpTimedWaitDelay", 30);
                    updateNeeded = true;
                }
                int maxPort = (int)k.GetValue("MaxUserPort", 5000);
                if (maxPort == 5000)
                {
                    updateNeeded = true;
                    k.SetValue("MaxUserPort", 65534);
                }
            }
        }
        static void CreateAspNetTempFolder()
        {
            string windowsFolder = System.Environment.GetEnvironmentVariable("windir");
            // Built from Version.ToString(3), so runtime 2.0.50727 gives
            // %windir%\Microsoft.NET\Framework\v2.0.50727\Temporary ASP.NET Files.
            string aspNetTempFolder = string.Format(@"{0}\Microsoft.NET\Framework\v{1}\Temporary ASP.NET Files", windowsFolder, Environment.Version.ToString(3));
            try
            {
                if (!Directory.Exists(aspNetTempFolder))
                {
                    Directory.CreateDirectory(aspNetTempFolder);
                }
            }
            catch (Exception x)
            {
                // Exceptions here are not fatal. ASP.NET will throw an exception for any suqhs.
            }
        }

        #region Install

        /// <summary>
        /// Any failure is rethrown as an ApplicationException whose message carries the full
        /// original exception text.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                if (IsServicePresent())
                {
                    // First install
                    if (File.Exists(InstallStateFilePath) && !File.Exists(InstallStateBakFilePath))
                    {
                        File.Copy(InstallStateFilePath, InstallStateBakFilePath);
                    }
                    // Must clear Installers, otherwise we get:
                    //
                    // "An exception occurred during the Install phase.
                    // System.ArgumentException: An item with the same key has already been added."
                    //
                    Installers.Clear();     
                }

                // The base installer runs before the machine-level changes, so those changes
                // happen only if service installation succeeds.
                base.Install(stateSaver);

                UpdateTcpSettings();

                CreateAspNetTempFolder();

                CreateShortcuts();
            }
            catch (Exception x)
            {
                throw new ApplicationException("Service Install():\r\n" + x.ToString(), x);
            }
        }

        /// <summary>
        /// Sets the metabase file's last-write time to now without changing its contents; FileInfo
        /// throws if the file does not exist.
        /// </summary>
        static private void TouchMetabaseFile()
        {
            string metabaseFilePath = CassiniConfiguration.Metabase.ConfigFileLocation;
            FileInfo fi = new FileInfo(metabaseFilePath);
            fi.LastWriteTime = DateTime.Now;
        }

        /// <summary>
        /// Concatenates the ID prefix, the runtime's major version and the release mark.
        /// </summary>
        static private string ProductVersionPrefix
        {
            get
            {
                return productVersionIDPrefix + Environment.Version.ToString(1) + productReleaseMark;
            }
        }
        static bool IsConnected()
        {
            int desc;
            return InternetGetConnectedState(out desc, 0) == true;
        }
        /// <summary>
        /// Skips the work when offline. Otherwise it appends "Dec" (uninstall) or "Inc" (commit) to
        /// the product version string and queues the request on the thread pool, so the installer
        /// does not wait for the network.
        /// </summary>
        static void BCastArrival(bool dec)
        {
            if (!IsConnected())
                return;

            string decStr = dec ? "Dec" : "Inc";
            string productVersion = ProductVersionPrefix + decStr;
            string privateCrmUrl = "http://crm.example/crm.aspx?" + productVersion;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsycBCastArrival), privateCrmUrl);
        }
        /// <summary>
        /// Rechecks connectivity on the pool thread, then sends one request with a 5-second timeout
        /// and a custom header; the response is discarded and every exception is ignored, so this
        /// never affects installation.
        /// </summary>
        static void AsycBCastArrival(object state)
        {
            if (!IsConnected())
                return;

            try
            {
                string privateCrmUrl = (string)state;
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(privateCrmUrl);
                req.KeepAlive = false;
                req.Timeout = 5000;
                req.Headers.Add("X-Privacy-ObnoRel", "No private, personal or system configuration information sent.");

                using (req.GetResponse())
                {
                }
                req.Abort();
            }
            catch
            {
            }
        }
        #endregion

        #region Uninstall

        /// <summary>
        /// Builds a new ServiceController on each read, so the status is current at the moment of
        /// the call.
        /// </summary>
        ServiceControllerStatus ServiceStatus
        {
            get
            {
                ServiceController controller = new ServiceController(this.serviceInstaller1.ServiceName);
                return controller.Status;
            }
        }
        /// <summary>
        /// Requests a start and returns without waiting for the service to reach Running.
        /// </summary>
        void StartService()
        {
            ServiceController svService = new ServiceController(this.serviceInstaller1.ServiceName);
            svService.Start();
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Moves the backup over the current state file, replacing it and consuming the backup.
            if (File.Exists(InstallStateBakFilePath))
            {
                if (File.Exists(InstallStateFilePath))
                {
                    File.Delete(InstallStateFilePath);
                }
                File.Move(InstallStateBakFilePath, InstallStateFilePath);
            }
            // Shortcuts, notification and metabase touch follow the base uninstall, so they run
            // only if it succeeds.
            base.Uninstall(savedState);
            RemoveShortcuts();
            BCastArrival(true);
            TouchMetabaseFile();
        }
        #endregion

        #region OnCommitted

        /// <summary>
        /// Occurs after the installation is successfully completed.
        /// </summary>
        public override void Commit(IDictionary savedState)
        {
            try
            {
                base.Commit(savedState);
                BCastArrival(false);

                FileInfo fi1 = new FileInfo(InstallStateFilePath);
                FileInfo fi2 = new FileInfo(InstallStateBakFilePath);
                // When both files exist and their sizes differ, the current state file is replaced
                // by a copy of the backup; the backup itself is kept.
                if (fi1.Exists && fi2.Exists && fi1.Length != fi2.Length)
                {
                    File.Delete(InstallStateFilePath);
                    File.Copy(InstallStateBakFilePath, InstallStateFilePath);
                }

                // Start service if not running, otherwise, touch metabase file to force restart.
                TouchMetabaseFile();
                ServiceControllerStatus status = ServiceStatus;
                // A service already running or starting is not started again; only the metabase
                // touch above applies to it.
                if (status != ServiceControllerStatus.Running && status != ServiceControllerStatus.StartPending)
                {
                    StartService();
                }
            }
            catch (Exception x)
            {
                throw new ApplicationException("Service Commit():\r\n" + x.ToString(), x);
            }
        }
        #endregion
    }
}
