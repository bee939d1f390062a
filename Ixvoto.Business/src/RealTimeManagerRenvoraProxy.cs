using System.Collections;
using System.Collections.ObjectModel;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for RealTimeManager under the Renvora framework.
    /// </summary>
    /// <remarks>In the Renvora framework, it will delegate its calls to the Renvora service proxy.</remarks>
    internal class RealTimeManagerRenvoraProxy: IRealTimeManager
    {
        #region Private or Protected Declarations
        /// <summary>
        /// RealTimeManager currently resides in the Renvora service proxy assembly
        /// </summary>
        private IRealTimeManager _realTimeManager = null;

        #endregion //Private or protected Declarations
		
		#region Ctor
		/// <summary>
        /// Initializes a new instance of the <see cref="RealTimeManagerRenvoraProxy"/> class.
        /// </summary>
		public RealTimeManagerRenvoraProxy()
        {
            // Resolved in the constructor, so the service proxy dll must be loadable when this
            // object is built.
            _realTimeManager = ManagerHelper.ManagerProxyFactory.GetManager<IRealTimeManager>("Ixvoto.Renvora.Service.Proxy.dll");
        }
		#endregion //Ctor

        #region Proxy Methods
      /// <summary>
        /// Returns an array of resources
        /// </summary>
        /// <returns>A collection of VirtualResource</returns>
        public Collection<VirtualResource> GetRealTimeValues()
        {
            return _realTimeManager.GetRealTimeValues();
        }

        /// <summary>
        ///Returns a queue of resources
        /// </summary>
        /// <returns>A containing last N data reads</returns>
        public Queue GetLastNResValues()
        {
            // Returns a non-generic Queue; the element type is set by the Renvora implementation.
            return _realTimeManager.GetLastNResValues();
        }

        /// <summary>
        /// Filtering results based on alarm time
        /// </summary>
        /// <param name="alarmTimeFilter"></param>
        /// <returns></returns>
        public Collection<VirtualResource> GetRealTimeValuesTimeFiltered(int alarmTimeFilter)
        {
            // The filter value is passed unchanged; what it counts in is defined downstream.
            return _realTimeManager.GetRealTimeValuesTimeFiltered(alarmTimeFilter);
        }

        ///<summary>
        ///Generates a report on alarm situations
        ///by filtering Resource Values that are in Alarm
        ///and in portable device.</summary>
        ///<param Name="ASFilterDTO">filter paramters like a Unit, 
        ///INstrument/Parameter,
        ///Alarm Status</param>
        ///<returns>Report on Alarm status for a portable device</returns>
        public AlarmStatusDTO ServiceAlarmStatus(AlarmStatusFilterDTO ASFilterDTO)
        {
            // The filter DTO goes through unchanged; a null filter is handled by the
            // implementation.
            return _realTimeManager.ServiceAlarmStatus(ASFilterDTO);
        }
        #endregion //Proxy Methods
    }
}
