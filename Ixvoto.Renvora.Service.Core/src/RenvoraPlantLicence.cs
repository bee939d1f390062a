/*
 * Exposes the plant licence to the service layer. Both public methods read from the DAM manager
 * held by the shared service container and trace their entry and exit. On any failure they write
 * the exception to the tracer, and to the event log when one is set, then rethrow it wrapped in a
 * PlantException. GetLicensePermissions4Service takes a static lock, dumps every public property
 * of the licence object to the trace through TraceLog, and then copies the fields into a
 * LicencePermissions4Service for callers.
 */
using System;
using System.Reflection;
using Ixvoto.BusinessObjects;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.COMWrapper;


namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Renvora Plant License methods.
    /// </summary>
    public class RenvoraPlantLicence : IRenvoraPlantLicence
    {        
        /// <summary>
        /// Supplies DamManager, the source of all licence data, and EventLog, which may be null and
        /// is checked before each write.
        /// </summary>
        private ServiceContainer _serviceContainer;
        /// <summary>
        /// Static, so the licence read is serialized across all RenvoraPlantLicence instances and
        /// not only within one.
        /// </summary>
        private static object _synch = new Object();

        /// <summary>
        /// Create an instance of <see cref="RenvoraPlantLicence"/>
        /// </summary>
        /// <param name="serviceContainer"></param>
        public RenvoraPlantLicence(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }

        /// <summary>
        /// Gets the max device permitted.
        /// </summary>
        /// <returns></returns>
        public int GetLicensedControllers()
        {
            // Any exception, including one raised by the DAM manager, is logged and then surfaced
            // only as a PlantException wrapping the original, so callers handle a single exception
            // type.
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLicence), System.Reflection.MethodBase.GetCurrentMethod().Name, null);              

                // The count is taken straight from the DAM manager with no caching, so each call
                // reflects the manager's current licence state.
                int licensedControllers = _serviceContainer.DamManager.GetMaxDevicesPermitted();

                Tracer.Trace(TraceLevel.Information, this, "_serviceContainer.DamManager.GetMaxDevicesPermitted: " + licensedControllers.ToString());

                Tracer.Exiting(typeof(RenvoraPlantLicence), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                return licensedControllers;
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }
  
		/// <summary>
		/// Returns the license data.
		/// </summary>
		/// <returns></returns>
        public LicencePermissions4Service GetLicensePermissions4Service()
        {
            lock (_synch)
            {
                try
                {
                    Tracer.Entering(typeof(RenvoraPlantLicence), System.Reflection.MethodBase.GetCurrentMethod().Name, null);       

                    // The licence is read once into a local, so every copied field comes from the
                    // same object. If it is null, TraceLog throws and the catch turns that into a
                    // PlantException.
                    LicencePermissions license = _serviceContainer.DamManager.LicencePermissions;
                    TraceLog(license);

                    Tracer.Exiting(typeof(RenvoraPlantLicence), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                    // The fields are copied one by one into the service type. A property added to
                    // the licence object reaches callers only if a line is added here, although
                    // TraceLog already logs it.
                    LicencePermissions4Service ret = new LicencePermissions4Service();
                    ret.Version = license.Version;
                    ret.MaxInstrumentCount = license.MaxInstrumentCount;
                    ret.MaxNetworkCount = license.MaxNetworkCount;
                    ret.DemoMode = license.DemoMode;
                    ret.AsyncReadEnabled = license.AsyncReadEnabled;
                    ret.GlobalCommandsEnabled = license.GlobalCommandsEnabled;
                    ret.FirmwareUpdateEnabled = license.FirmwareUpdateEnabled;
                    ret.InstrumentDebuggingEnabled = license.InstrumentDebuggingEnabled;
                    ret.ModbusProtocolEnabled = license.ModbusProtocolEnabled;
                    ret.ParameterReadLevel = license.ParameterReadLevel;
                    ret.ParameterWriteLevel = license.ParameterWriteLevel;
                    ret.SerialNumber = license.SerialNumber;
                    ret.SoftwareVersion = license.SoftwareVersion;
                    ret.VirtualVariablesEnabled = license.VirtualVariablesEnabled;
                    ret.CentralDataHandlingEnabled = license.CentralDataHandlingEnabled;
                    ret.LayoutEnabled = license.LayoutEnabled;
                    ret.SchedulerEnabled = license.SchedulerEnabled;
                    ret.StandardRemoteAccessEnabled = license.StandardRemoteAccessEnabled;
                    ret.TotalRemoteAccessEnabled = license.TotalRemoteAccessEnabled;
                    ret.WebServerMode = license.WebServerMode;
                    ret.ParametersHandlerEnabled = license.ParametersHandlerEnabled;
                    ret.SetupSyncEnabled = license.SetupSyncEnabled;
                    ret.SimplifiedAlarms = license.SimplifiedAlarms;
                    ret.AdvancedAlarmAction = license.AdvancedAlarmAction;
                    ret.MediumSchedulerEnabled = license.MediumSchedulerEnabled;
                    ret.AdvancedSchedulerEnabled = license.AdvancedSchedulerEnabled;
                    ret.DocTemplatesEnabled = license.DocTemplatesEnabled;
                    ret.MaxExtraClientCount = license.MaxExtraClientCount;
                    ret.CustomerIndex = license.CustomerIndex;
                    
                    return ret;
                }
                catch (Exception e)
                {
                    Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    }

                    throw new PlantException(e);
                }
            }
        }

        private void TraceLog(LicencePermissions license)
        {
            // The runtime type is used, so properties declared on a derived licence class are
            // logged as well.
            Type type = license.GetType();

            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo propertyInfo in properties)
            {
                // Writes one Information line per property, such as "DemoMode: True". A null value
                // shows as empty text after the colon.
                Tracer.Trace(TraceLevel.Information, propertyInfo.Name + ": " + propertyInfo.GetValue(license, null));
            }
        }
    }
}
