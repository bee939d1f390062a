/*
 * Registers the service with the installer tools. One ServiceInstaller sets the name, display name
 * and description, a ServiceProcessInstaller runs the service as LocalSystem, and after install
 * the Renvora event-log source is created.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;

namespace Ixvoto.Renvora.Service
{
    /// <summary>
    /// RunInstaller(true) lets installation tools such as InstallUtil find this class.
    /// </summary>
    [RunInstaller(true)]
	public class ServiceInstaller : System.Configuration.Install.Installer
	{
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        protected  override void Dispose(  bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Username and Password stay null because the LocalSystem account needs no credentials.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();

            // serviceInstaller
            // 
            this.serviceInstaller1.Description = "Renvora Application Service";
            this.serviceInstaller1.DisplayName = "Renvora Application Service";
            this.serviceInstaller1.ServiceName = "Ixvoto.Renvora.Service";
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // ServiceInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.serviceInstaller1,
                this.serviceProcessInstaller1});

        }


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ServiceInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();

            this.AfterInstall += new InstallEventHandler(ServiceInstaller_AfterInstall);
		}

        /// <summary>
        /// Any failure is swallowed, so installation still succeeds without the source; the service
        /// constructor makes its own attempt when the log is missing.
        /// </summary>
        void ServiceInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                // The source is created when the log is missing or the source is not yet
                // registered.
                if (!EventLog.Exists("Renvora") || !EventLog.SourceExists("Application Server"))
                {
                    if (!EventLog.SourceExists("Application Server"))
                    {
                        EventLog.CreateEventSource("Application Server", "Renvora");
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

	}
}
