using System.Reflection;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for DataAcquisitionManager under the compact framework.
    /// </summary>
    /// <remarks>In the compact framework, it will delegate its calls to imports from the P2000 supervisor assembly.</remarks>
    internal class DataAcquisitionManagerCompactProxy : IDataAcquisitionManager
    {
		#region Constants
		/// <summary>
        /// DataAcquisitionManager currently resides in the supervisor assembly, and the compact framework
        /// proxy uses a reflection-based implementation which cannot be bound at compiled time.
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.supervisor";

        #endregion
		#region Internal State
		/// <summary>
        /// Imported proxy for the true DataAcquisitionManager implementation
        /// </summary>
        protected IDataAcquisitionManager _remote;

        /// <summary>
        /// Lazily instatiate the specific proxy for the Compact framework, turning it off if remote
        /// instantiation failed.
        /// </summary>
        protected IDataAcquisitionManager Remote
        {
            get
            {
                if (_remote == null)
                {
                    // The assembly is resolved on first use only; a failure here surfaces on the
                    // first proxied call, not at construction.
                    Assembly compactAssemb = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    // If this yields null, _remote stays null and the next access retries the
                    // load; every call through Remote then depends on it being non-null.
                    _remote = AssemblyHelper.GetInstanceOfInterface<IDataAcquisitionManager>(compactAssemb);
                }
                return _remote;
            }
            // Setting a ready instance skips the reflection load entirely; setting null makes the
            // next access load it again.
            set { _remote = value; }
        }
        #endregion
        #region Proxy Methods

        /// <summary>
        /// Calls the remote method StartAcquisitions()
        /// </summary>
        public void StartAcquisitions()
        {
            // Every proxied member goes through Remote, so the first call of any of them pays for
            // the assembly load.
            Remote.StartAcquisitions();
        }

        /// <summary>
        /// Calls the remote method StopAcquisitions()
        /// </summary>
        public void StopAcquisitions()
        {
            Remote.StopAcquisitions();
        }

        /// <summary>
        /// Stops or starts the timer for chart values cache
        /// </summary>
        /// <param name="start">True if start, false if stop</param>
        public void StartStopTimerChartCachedValues(bool start)
        {
            Remote.StartStopTimerChartCachedValues(start);
        }

        /// <summary>
        /// Passed through unchanged; the client information is kept by the remote implementation,
        /// not by this proxy.
        /// </summary>
        public void SetClientInformations(ClientInfoDTO clientInfoDTO)
        {
            Remote.SetClientInformations(clientInfoDTO);
        }

        /// <summary>
        /// The session id must match the one the client information was set under for the remote
        /// side to remove it.
        /// </summary>
        public void RemoveClientInformations(string sessionId)
        {
            Remote.RemoveClientInformations(sessionId);
        }

        public void AcknowledgeAlarm(int alarmID, int userID, string notes)
        {
            Remote.AcknowledgeAlarm(alarmID, userID, notes);
        }
        #endregion Proxy Methods		
		
		#region Proxy Accessors

		/// <summary>
        /// Gets the local computer name.
        /// </summary>
        /// <value>The local computer name.</value>
        public string ComputerName
        {
            get
            {
                // Reading this property can trigger the assembly load like any method does.
                return Remote.ComputerName;
            }
        }
        #endregion
    }
}
