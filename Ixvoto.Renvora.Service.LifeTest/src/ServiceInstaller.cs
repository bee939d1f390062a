using System;
using System.ComponentModel;
using System.Configuration.Install;

namespace Ixvoto.Renvora.Service.LifeTest
{
    /// <summary>
    /// Install process class
    /// </summary>
    [RunInstaller(true)]
    public partial class ServiceInstaller : Installer
    {
        public ServiceInstaller()
        {
            InitializeComponent();
            AfterInstall += ServiceInstaller_AfterInstall;
        }

        /// <summary>
        /// Registers the "Life Test" event source under the "Renvora" log when that source is
        /// not yet registered. Any error is ignored, so installation still completes.
        /// </summary>
        void ServiceInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                bool exists = System.Diagnostics.EventLog.Exists("Renvora");
                if (!exists || !System.Diagnostics.EventLog.SourceExists("Life Test"))
                {
                    exists = System.Diagnostics.EventLog.SourceExists("Life Test");
                    if (!exists)
                    {
                        System.Diagnostics.EventLog.CreateEventSource("Life Test", "Renvora");
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
