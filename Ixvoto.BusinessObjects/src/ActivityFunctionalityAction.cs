using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents the log functionality action
    /// </summary>
    public interface IActivityFunctionalityAction
    {
        /// <summary>
        /// Identifies the action that the activity log filter's ActionID matches.
        /// </summary>
        int ID { get; }

        string Description { get; }
        
        /// <summary>
        /// The enumeration starts at 1, so 0 is not a named member and is what an unset (default)
        /// value reads as. Members after SystemStartUp carry implicit, consecutive values, so
        /// inserting or removing one renumbers every later member. Other is last and implicit, so
        /// any member added before it changes Other's number too. Append new actions just before
        /// Other, or give them explicit values.
        /// </summary>
        ActivityFunctionalityEnumeratedAction EnumeratedValue { get; }
    }

    /// <summary>
    /// Represents the action executed on a log functionality.
    /// </summary>
    public enum ActivityFunctionalityEnumeratedAction
    {
        /// <summary>
        /// Ixvoto.BusinessObjects.DAL class started.
        /// </summary>
        SystemStartUp = 1,
        /// <summary>
        /// Ixvoto.BusinessObjects.DAL class terminated.
        /// </summary>
        SystemShutDown,
        /// <summary>
        /// Acquisition Task started.
        /// </summary>
        AcquisitionStartUp,
        /// <summary>
        /// Acquisition Task terminated.
        /// </summary>
        AcquisitionShutDown,
        /// <summary>
        /// Scheduler Task started.
        /// </summary>
        SchedulerStartUp,
        /// <summary>
        /// Scheduler Task terminated.
        /// </summary>
        SchedulerShutDown,
        /// <summary>
        /// Incoming Connection Task started.
        /// </summary>
        IncomingConnectionStartUp,
        /// <summary>
        /// Incoming Connection Task terminated
        /// </summary>
        IncomingConnectionShutDown,
        /// <summary>
        /// Outgoing Connection Task started
        /// </summary>
        OutgoingConnectionStartUp,
        /// <summary>
        /// Outgoing Connection Task terminated
        /// </summary>
        OutgoingConnectionShutDown,
        /// <summary>
        /// Network Configuration Scan executed.
        /// </summary>
        NetworkConfigurationScan,
        /// <summary>
        /// Network Configuration modified.
        /// </summary>
        NetworkConfigurationModify,
        /// <summary>
        /// Groups modified.
        /// </summary>
        GroupModify,
        /// <summary>
        /// Groups deleted.
        /// </summary>
        GroupDelete,
        /// <summary>
        /// Users modified.
        /// </summary>
        UserModify,
        /// <summary>
        /// User deleted
        /// </summary>
        UserDelete,
        /// <summary>
        /// Alarm Notification Recipients modified.
        /// </summary>
        RecipientsModify,
        /// <summary>
        /// Alarm Notification Recipients deleted.
        /// </summary>
        RecipientsDelete,
		/// <summary>
		/// Alarm Notification Recipients Time Interval modified.
		/// </summary>
		RecipientsTimeIntervalModify,
		/// <summary>
		/// Alarm Notification Recipients Time Interval deleted.
		/// </summary>
		RecipientsTimeIntervalDelete,
        /// <summary>
        /// Device Alarm Management modified.
        /// </summary>
        AlarmManagementModify,
        /// <summary>
        /// Device Alarm Management deleted.
        /// </summary>
        AlarmManagementDelete,
		/// <summary>
		/// Alarm Class Time Interval modified.
		/// </summary>
		AlarmClassesTimeIntervalModify,
		/// <summary>
		/// Alarm Class Time Interval deleted.
		/// </summary>
		AlarmClassesTimeIntervalDelete,
        /// <summary>
        /// Scheduler Settings modified.
        /// </summary>
        SchedulerSettingsModify,
        /// <summary>
        /// Layout Setup modified.
        /// </summary>
        LayoutSetupModify,
        /// <summary>
        /// Plant List modified.
        /// </summary>
        PlantListModify,
        /// <summary>
        /// Plant List deleted.
        /// </summary>
        PlantListDelete,
        /// <summary>
        /// Power On Commands executed.
        /// </summary>
        NetworkCommandsPowerOn,
        /// <summary>
        /// Power Off Commands executed.
        /// </summary>
        NetworkCommandsPowerOff,
        /// <summary>
        /// Light On Commands executed.
        /// </summary>
        NetworkCommandsLightOn,
        /// <summary>
        /// Light Off Commands executed.
        /// </summary>
        NetworkCommandsLightOff,
        /// <summary>
        /// Defrost Commands executed.
        /// </summary>
        NetworkCommandsDefrost,
        /// <summary>
        /// Keyboard Lock Commands executed.
        /// </summary>
        NetworkCommandsKeyboardLock,
        /// <summary>
        /// Keyboard UnLock Commands executed.
        /// </summary>
        NetworkCommandsKeyboardUnlock,
        /// <summary>
        /// RTC Commands executed.
        /// </summary>
        NetworkCommandsRTC,
        /// <summary>
        /// Soft Start On Commands executed.
        /// </summary>
        NetworkCommandsSoftStartOn,
        /// <summary>
        /// Soft Start Off Commands executed.
        /// </summary>
        NetworkCommandsSoftStartOff,
        /// <summary>
        /// Reduced Set On Commands executed.
        /// </summary>
        NetworkCommandsReducedSetOn,
        /// <summary>
        /// Reduced Set Off Commands executed.
        /// </summary>
        NetworkCommandsReducedSetOff,
        /// <summary>
        /// Aux On Commands executed.
        /// </summary>
        NetworkCommandsAuxOn,
        /// <summary>
        /// Aux Off Commands executed.
        /// </summary>
        NetworkCommandsAuxOff,
        /// <summary>
        /// Cyclic Regulator On Commands executed.
        /// </summary>
        NetworkCommandsCyclicRegulatorOn,
        /// <summary>
        /// Cyclic Regulator Off Commands executed.
        /// </summary>
        NetworkCommandsCyclicRegulatorOff,
        /// <summary>
        /// Autotuning On Commands executed.
        /// </summary>
        NetworkCommandsAutotuningOn,
        /// <summary>
        /// Autotuning Off Command executed.
        /// </summary>
        NetworkCommandsAutotuningOff,
        /// <summary>
        /// Start Cycle Commands executed.
        /// </summary>
        NetworkCommandsStartCycle,
        /// <summary>
        /// Start Cycle Controlled by RT Commands executed.
        /// </summary>
        NetworkCommandsStartCycle2,
        /// <summary>
        /// Stop Cycle Commands executed.
        /// </summary>
        NetworkCommandsStopCycle,
        /// <summary>
        /// Reset Cycle Commands executed.
        /// </summary>
        NetworkCommandsResetCycle,
        /// <summary>
        /// End Cycle Program Mode Commands executed.
        /// </summary>
        NetworkCommandsEndCycleProgram,
        /// <summary>
        /// Mute Alarm Commands executed.
        /// </summary>
        NetworkCommandsMuteAlarm,
        /// <summary>
        /// Reset Memo Param Commands executed.
        /// </summary>
        NetworkCommandsResetMemoParam,
        /// <summary>
        /// Device Parameters Table modified.
        /// </summary>
        DeviceParameterTableModify,
        /// <summary>
        /// RVD operations.
        /// </summary>
        RVDOperations,

        /// <summary>
        /// Fan On
        /// </summary>
        NetworkCommandsFanOn,
        /// <summary>
        /// Fan Off
        /// </summary>
        NetworkCommandsFanOff,
        /// <summary>
        /// Customize simple
        /// </summary>
        NetworkCommandsCustomizeSimple,
        /// <summary>
        /// Customize on
        /// </summary>
        NetworkCommandsCustomizeOn,
        /// <summary>
        /// Customize off
        /// </summary>
        NetworkCommandsCustomizeOff,
        /// <summary>
        /// NightAndDay on
        /// </summary>
        NetworkCommandsNightAndDayOn,
        /// <summary>
        /// NightAndDay off
        /// </summary>
        NetworkCommandsNightAndDayOff,
        /// <summary>
        /// StandByMode
        /// </summary>
        NetworkCommandsStandByMode,
        /// <summary>
        /// HeatingMode
        /// </summary>
        NetworkCommandsHeatMode,
        /// <summary>
        /// CoolingMode
        /// </summary>
        NetworkCommandsCoolMode,

        /// <summary>
        /// Unexpected Error in Log.
        /// </summary>
        Other,

        // The names the network command logging uses.
        POWER_ON_COMMAND = NetworkCommandsPowerOn,
        POWER_OFF_COMMAND = NetworkCommandsPowerOff,
        LIGHT_ON_COMMAND = NetworkCommandsLightOn,
        LIGHT_OFF_COMMAND = NetworkCommandsLightOff,
        DEFROST_COMMAND = NetworkCommandsDefrost,
        LOCK_KEYBOARD_COMMAND = NetworkCommandsKeyboardLock,
        UNLOCK_KEYBOARD_COMMAND = NetworkCommandsKeyboardUnlock,
        CLOCK_SYNCRO_COMMAND = NetworkCommandsRTC,
        SOFT_START_ON_COMMAND = NetworkCommandsSoftStartOn,
        SOFT_START_OFF_COMMAND = NetworkCommandsSoftStartOff,
        RED_SETPOINT_ON_COMMAND = NetworkCommandsReducedSetOn,
        RED_SETPOINT_OFF_COMMAND = NetworkCommandsReducedSetOff,
        AUX_ON_COMMAND = NetworkCommandsAuxOn,
        AUX_OFF_COMMAND = NetworkCommandsAuxOff,
        CONT_CYCLE_ON_COMMAND = NetworkCommandsStartCycle,
        START_CONTINUE_CYCLE_ON_COMMAND = NetworkCommandsStartCycle2,
        AUTOTUNING_ON_COMMAND = NetworkCommandsAutotuningOn,
        AUTOTUNING_OFF_COMMAND = NetworkCommandsAutotuningOff,
        STOP_CYCLE_COMMAND = NetworkCommandsStopCycle,
        RESET_CYCLE_COMMAND = NetworkCommandsResetCycle,
        EXIT_PROGRAM_MODE_COMMAND = NetworkCommandsEndCycleProgram,
        MUTE_ALARM_COMMAND = NetworkCommandsMuteAlarm,
        RESET_PARAMETERS_FLAG_COMMAND = NetworkCommandsResetMemoParam,
        FAN_ON_COMMAND = NetworkCommandsFanOn,
        FAN_OFF_COMMAND = NetworkCommandsFanOff,
        CUSTOM_COMMAND = NetworkCommandsCustomizeSimple,
        CUSTOM_COMMAND_ON = NetworkCommandsCustomizeOn,
        CUSTOM_COMMAND_OFF = NetworkCommandsCustomizeOff,
        NIGHT_DAY_FUNCTION_ON_COMMAND = NetworkCommandsNightAndDayOn,
        NIGHT_DAY_FUNCTION_OFF_COMMAND = NetworkCommandsNightAndDayOff,
        STANDBY_MODE_COMMAND = NetworkCommandsStandByMode,
        HEAT_MODE_COMMAND = NetworkCommandsHeatMode,
        COOL_MODE_COMMAND = NetworkCommandsCoolMode,
        UNKNOWN_COMMAND = Other,
        WRRemoteAudit = Other,
        // Name the network discovery page logs the end of a scan with.
        UpdateDiscoveriedNetworks = NetworkConfigurationScan,
        // Names the service (042) logs its start and its end with.
        Executing = SystemStartUp,
        Terminating = SystemShutDown,
        // Names the settings pages log with.
        AlarmClass_Update = AlarmManagementModify,
        SAVE = RecipientsModify,
        RECIPIENTS = RecipientsDelete,
        DeleteTimeFrame = AlarmClassesTimeIntervalDelete,
        SaveCreateTimeframe = AlarmClassesTimeIntervalModify,
        SystemSettings_Recipient_Availability_DeleteAnAvailability = RecipientsTimeIntervalDelete,
        SystemSettings_Recipient_Availability_ModifyExistingAvailability = RecipientsTimeIntervalModify,
        // Name the remote display page logs its start with.
        RVDSettingsWorkingMode = RVDOperations,
        AlarmClassSaveSettings = AlarmManagementModify,
        AlarmClasses_Saved = AlarmManagementModify,
        AlarmClasses_Deleted = AlarmManagementDelete,
        SystemSettings_Network_Setup_ModifyNetworkSetupSite = NetworkConfigurationModify,
        // Names the command and parameter pages log with.
        COMMAND = Other,
        ParameterModificationFromHMI = DeviceParameterTableModify,
        // Names the route and scheduler pages log with.
        Create = RecipientsModify,
        Delete = RecipientsDelete,
        TasksScheined_Saved = SchedulerSettingsModify,
        Scheduler_Actions = SchedulerSettingsModify,
        SaveTask = SchedulerSettingsModify,
        UpdateScheduledTasks = SchedulerSettingsModify
    }

    
}
