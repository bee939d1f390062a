using System.Reflection;

using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for SupervisorManager under the compact framework.
    /// </summary>
    /// <remarks>In the compact framework, it will delegate its calls to imports from the P2000 supervisor assembly.</remarks>
    internal class SupervisorManagerCompactProxy : ISupervisorManager
    {
        /// <summary>
        /// SupervisorManager currently resides in the Supervisor class assembly
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        /// <summary>
        /// Imported supervisor manager implementation
        /// </summary>
        protected ISupervisorManager _remote;
        /// <summary>
        /// Activates remote manager implementation in the Compact Framework
        /// </summary>
        protected ISupervisorManager Remote
        {
            // The assembly is loaded on first access; load failures appear on the first proxied
            // call.
            get
            {
                if (_remote == null)
                {
                    Assembly compactAssemb = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    // A null instance is not cached, so the next call retries the load.
                    _remote = AssemblyHelper.GetInstanceOfInterface<ISupervisorManager>(compactAssemb);
                }
                return _remote;
            }
            // Assigning an instance bypasses loading entirely.
            set { _remote = value; }
        }


        #region Proxy Methods
        /// <summary>
        /// Imported 'close the manager' method
        /// </summary>
        public void CloseManager()
        {
            // Calls made after closing still go to the same remote instance; this proxy does not
            // drop it.
            Remote.CloseManager();
        }

        /// <summary>
        /// Gets the current supervisor manager status
        /// </summary>
        /// <returns></returns>
        public ServiceStatus GetServiceStatus()
        {
            // SupervisorStatusHelper polls this together with the two status getters below, so
            // each may be called every second.
            return Remote.GetServiceStatus();            
        }        

        /// <summary>
        /// Gets the data acquisition process status
        /// </summary>
        /// <returns></returns>
        public DataAcquisitionStatus GetDataAcquisitionStatus()
        {
            return Remote.GetDataAcquisitionStatus();
        }

        /// <summary>
        /// Method proxied from SupervisorManager to get site name
        /// </summary>
        /// <returns></returns>
        public string GetSiteName()
        {
            // Can trigger the assembly load like any other member.
            return Remote.GetSiteName();            
        }

        /// <summary>
        /// Gets the state of the alarms
        /// </summary>
        /// <returns></returns>
        public AlarmsStatus GetAlarmsStatus()
        {
            return Remote.GetAlarmsStatus();
        }
        #endregion
    }
}
