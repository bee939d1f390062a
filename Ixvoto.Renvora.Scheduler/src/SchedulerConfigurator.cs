/*
 * Converts scheduler tasks between storage and the business layer, and serves fixed lookup tables
 * of action types and device commands. Tasks load and save through NHibernateProvider, while each
 * task's linked variable IDs live in AutomatiReportVar and go through plain SQL via ADONETHelper.
 * A loaded task holds only a packed InternalType; completeSchedulerTask unpacks it into action
 * type, command and periodicity class with help from GetSchedulerActionType and
 * GetSchedulerCommand, then reloads the variable list. SaveTask works the other way: it checks the
 * name, calls Refresh, stores the task, then replaces its variable rows. The getters build a new
 * object on each call and return null for an ID that has no case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Business.Interfaces;
using Ixvoto.Enums;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Persistence.NH;
using ADONETHelper = Ixvoto.Renvora.Persistence.ADONETHelper;


namespace Ixvoto.Renvora.Scheduler
{
	/// <summary>
	/// Stores scheduler tasks with NHibernate and their linked variables with direct SQL, and holds
	/// the fixed tables that turn command IDs into names, description labels, device command codes
	/// and modes.
	/// </summary>
	public sealed class SchedulerConfigurator : ISchedulerManager4Storage
	{
	//*
	//*	Constants
	//*
		//	Scheduler task action type name max length
		private const short MAX_NAME_LEN = 50;
		//	Scheduler task action type IDs
		private const short PRINT_ACTION_TYPE_ID = 0;
		/// <summary>
		/// Action type IDs 0 to 4, print included, are the case labels GetSchedulerActionType
		/// switches on and the values completeSchedulerTask writes into actionTypeIndex. They never
		/// appear in a stored InternalType, which uses the bases that follow.
		/// GetAllSchedulerActionTypes asks for exactly these five IDs, so a new action type needs
		/// an ID here, a case in the getter and a line in that list.
		/// </summary>
		private const short EXPORT_EXCEL_ACTION_TYPE_ID = 1;
		private const short EXPORT_TEXT_ACTION_TYPE_ID = 2;
		private const short NETWORK_COMMAND_ACTION_TYPE_ID = 3;
		private const short EXTENDED_COMMAND_ACTION_TYPE_ID = 4;
		//	Scheduler task action type internal values
		private const short PRINT_ACTION_TYPE_INTERNAL_VALUE = 0;
		/// <summary>
		/// Each base opens a decimal band of a packed InternalType: print below 1000, Excel export
		/// from 1000 to 1999, text export from 2000 to 2999, network commands from 10000 to 19999,
		/// and extended commands from 20000 up. The command bands are ten thousand wide, so the
		/// hundreds field can hold any command number from 0 to 99 without reaching the next band.
		/// Network 10000 + 99 * 100 + 99 is 19999, and the highest extended ID, 96, gives at most
		/// 29699, still below the short limit of 32767.
		/// </summary>
		private const short EXPORT_EXCEL_ACTION_TYPE_INTERNAL_VALUE = 1000;
		private const short EXPORT_TEXT_ACTION_TYPE_INTERNAL_VALUE = 2000;
		private const short NETWORK_COMMAND_ACTION_TYPE_INTERNAL_VALUE = 10000;
		private const short EXTENDED_COMMAND_ACTION_TYPE_INTERNAL_VALUE = 20000;
		//	Scheduler task action type names
		private const string PRINT_ACTION_TYPE_NAME = "Print";
		/// <summary>
		/// These strings become the Name of each action type. GetSchedulerActionType decides
		/// whether an ID matched by checking that the name is not empty, so none of these may ever
		/// be set to an empty string.
		/// </summary>
		private const string EXPORT_EXCEL_ACTION_TYPE_NAME = "ExportToExcelFile";
		private const string EXPORT_TEXT_ACTION_TYPE_NAME = "ExportToTextFile";
		private const string NETWORK_COMMAND_ACTION_TYPE_NAME = "NetworkCommand";
		private const string EXTENDED_COMMAND_ACTION_TYPE_NAME = "ExtendedCommand";
		//	Network command IDs
		private const short NET_CMD_POWER_ON_ID = 0;
		/// <summary>
		/// Network command IDs run from 0 to 7 without gaps. They are the case labels of
		/// GetSchedulerNetworkCommand, and GetAllSchedulerNetworkCommands lists all eight in this
		/// order.
		/// </summary>
		private const short NET_CMD_POWER_OFF_ID = 1;
		private const short NET_CMD_LIGHT_ON_ID = 2;
		private const short NET_CMD_LIGHT_OFF_ID = 3;
		private const short NET_CMD_DEFROST_ID = 4;
		private const short NET_CMD_KEYBOARD_LOCK_ID = 5;
		private const short NET_CMD_KEYBOARD_UNLOCK_ID = 6;
		private const short NET_CMD_CLOCK_SYNCRO_ID = 7;
		//	Network command internal values (basically part of internal value for compound commands)
		internal const short NET_CMD_POWER_ON_INTERNAL_VALUE = 0;
		/// <summary>
		/// Unlike the other tables, these values are internal, so other code in the same assembly
		/// can read them. Each one equals its command ID. completeSchedulerTask hands the number it
		/// takes from an InternalType's hundreds field straight to GetSchedulerCommand as an ID,
		/// and because every value here matches its ID, a command's InternalValue and its ID name
		/// the same table entry.
		/// </summary>
		internal const short NET_CMD_POWER_OFF_INTERNAL_VALUE = 1;
		internal const short NET_CMD_LIGHT_ON_INTERNAL_VALUE = 2;
		internal const short NET_CMD_LIGHT_OFF_INTERNAL_VALUE = 3;
		internal const short NET_CMD_DEFROST_INTERNAL_VALUE = 4;
		internal const short NET_CMD_KEYBOARD_LOCK_INTERNAL_VALUE = 5;
		internal const short NET_CMD_KEYBOARD_UNLOCK_INTERNAL_VALUE = 6;
		internal const short NET_CMD_CLOCK_SYNCRO_INTERNAL_VALUE = 7;
		//	Network command names
		private const string NET_CMD_POWER_ON_NAME = "PowerOn";
		/// <summary>
		/// These become the Name of each network command. As with the action types, a non-empty
		/// name is the sign that the getter found a case, so none of these may be empty.
		/// </summary>
		private const string NET_CMD_POWER_OFF_NAME = "PowerOff";
		private const string NET_CMD_LIGHT_ON_NAME = "LightOn";
		private const string NET_CMD_LIGHT_OFF_NAME = "LightOff";
		private const string NET_CMD_DEFROST_NAME = "Defrost";
		private const string NET_CMD_KEYBOARD_LOCK_NAME = "KeyboardLock";
		private const string NET_CMD_KEYBOARD_UNLOCK_NAME = "KeyboardUnLock";
		private const string NET_CMD_CLOCK_SYNCRO_NAME = "ClockSynchro";
		/// <summary>
		/// These are the device command codes sent for network commands; each on/off pair shares
		/// one code.
		/// </summary>
		private const short DAM_NETWORK_COMMAND_KEYBOARD = 0;
		/// <summary>
		/// The defrost and date-time codes each serve a single command. The codes do not follow the
		/// ID order: keyboard is code 0, although lock and unlock are IDs 5 and 6. The mapping from
		/// ID to code therefore exists only in the switch of GetSchedulerNetworkCommand.
		/// </summary>
		private const short DAM_NETWORK_COMMAND_POWER = 1;
		private const short DAM_NETWORK_COMMAND_LIGHT = 2;
		private const short DAM_NETWORK_COMMAND_DEFROST = 3;
		private const short DAM_NETWORK_COMMAND_DATETIME = 4;
		//	Extended command IDs
		private const short EXT_CMD_SOFT_START_ON_ID = 0;
		/// <summary>
		/// Extended command IDs are the case labels of GetSchedulerExtendedCommand. They run from 0
		/// to 52, skip 53 to 55, and continue from 56 to 96. Only an ID with a case in that switch
		/// produces a command; any other ID yields null from the getter and from
		/// GetSchedulerCommand.
		/// </summary>
		private const short EXT_CMD_SOFT_START_OFF_ID = 1;
		private const short EXT_CMD_RED_SETPOINT_ON_ID = 2;
		private const short EXT_CMD_RED_SETPOINT_OFF_ID = 3;
		private const short EXT_CMD_AUX_ON_ID = 4;
		private const short EXT_CMD_AUX_OFF_ID = 5;
		private const short EXT_CMD_CONT_CYCLE_ON_ID = 6;
		private const short EXT_CMD_CONT_CYCLE_OFF_ID = 7;
		private const short EXT_CMD_AUTOTUNING_ON_ID = 8;
		private const short EXT_CMD_AUTOTUNING_OFF_ID = 9;
		private const short EXT_CMD_START_CONTINUE_CYCLE_1_ID = 10;
		private const short EXT_CMD_START_CONTINUE_CYCLE_2_ID = 11;
		private const short EXT_CMD_STOP_CYCLE_ID = 12;
		private const short EXT_CMD_RESET_CYCLE_ID = 13;
		private const short EXT_CMD_EXIT_PROGRAM_MODE_ID = 14;
		private const short EXT_CMD_MUTE_ALARM_ID = 15;
		private const short EXT_CMD_RESET_PARAMETERS_FLAG_ID = 16;
		private const short EXT_CMD_FAN_ON_ID = 17;
		private const short EXT_CMD_FAN_OFF_ID = 18;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_ID = 19;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_ON_ID = 20;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_OFF_ID = 21;
		private const short EXT_CMD_NIGHT_DAY_FUNCTION_ON_ID = 22;
		private const short EXT_CMD_NIGHT_DAY_FUNCTION_OFF_ID = 23;
		private const short EXT_CMD_STANDBY_MODE_ID = 24;
		private const short EXT_CMD_HEAT_MODE_ID = 25;
		private const short EXT_CMD_COOL_MODE_ID = 26;
		private const short EXT_CMD_BEGIN_CYCLE_PROGRAM_MODE_ID = 27;
		private const short EXT_CMD_HEATING_COOLING_MODE_ID = 28;
		private const short EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_ID = 29;
		private const short EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_ID = 30;
		private const short EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_ID = 31;
		private const short EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_ID = 32;
		private const short EXT_CMD_ON_OFF_AUX_1_MODE_ID = 33;
		private const short EXT_CMD_ON_OFF_AUX_2_MODE_ID = 34;
		private const short EXT_CMD_ON_OFF_AUX_3_MODE_ID = 35;
		private const short EXT_CMD_ON_OFF_AUX_4_MODE_ID = 36;
		private const short EXT_CMD_REG_SIM_MODE_ID = 37;
		private const short EXT_CMD_REM_DEF_MODE_MODE_ID = 38;
		private const short EXT_CMD_START_DEFROST_MODE_ID = 39;
		private const short EXT_CMD_STOP_DEFROST_MODE_ID = 40;
		private const short EXT_CMD_REM_SET_POINT_MODE_ID = 41;
		private const short EXT_CMD_REFRIG_PRE_CHECK_ENTER_MODE_ID = 42;
		private const short EXT_CMD_REFRIG_PRE_CHECK_EVAL_MODE_ID = 43;
		private const short EXT_CMD_REFRIG_CHECK_MODE_ID = 44;
		private const short EXT_CMD_PRE_TUNING_MODE_ID = 45;
		private const short EXT_CMD_MANUAL_ALARMS_REARM_MODE_ID = 46;
		private const short EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_ID = 47;
		private const short EXT_CMD_ENABLE_SEQUENCE_PROGRAM_MODE_ID = 48;
		private const short EXT_CMD_DISABLE_SEQUENCE_PROGRAM_MODE_ID = 49;
		private const short EXT_CMD_RESET_ALARM_HISTORY_MODE_ID = 50;
		private const short EXT_CMD_DEEP_COOLING_MODE_ID = 51;
		private const short EXT_CMD_NUM_OF_MODE_ID = 52;
		//added on 3/4/07, real version
		private const short EXT_CMD_ENABLE_ENERGY_SAVING_ID = 56;
		/// <summary>
		/// IDs 56 to 61 form three pairs: energy saving enable and disable, valve control on and
		/// off, and economy mode on and off. Each pair sits side by side in the extended switch and
		/// in GetAllSchedulerExtendedCommands.
		/// </summary>
		private const short EXT_CMD_DISABLE_ENERGY_SAVING_ID = 57;
		private const short EXT_CMD_ENABLE_VALVE_CONTROL_ON_ID = 58;
		private const short EXT_CMD_DISABLE_VALVE_CONTROL_OFF_ID = 59;
		private const short EXT_CMD_ECONOMY_MODE_ON_ID = 60;
		private const short EXT_CMD_ECONOMY_MODE_OFF_ID = 61;
		//Added on 4/10/2009 for better integration with TLV
		private const short EXT_CMD_FNC00126_NOLINK_OUTPUT_ON = 62;
		/// <summary>
		/// IDs 62 to 96 run without gaps. The numbered families take consecutive IDs: outputs 1 to
		/// 6 alternate on and off from 64 to 75, alarm silencing for outputs 1 to 6 is 76 to 81,
		/// alarm reset for inputs 1 to 7 is 82 to 88, and functioning mode selection 1 to 4 is 89
		/// to 92. The last four IDs are two status pairs.
		/// </summary>
		private const short EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF = 63;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_1 = 64;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_1 = 65;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_2 = 66;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_2 = 67;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_3 = 68;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_3 = 69;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_4 = 70;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_4 = 71;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_5 = 72;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_5 = 73;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_6 = 74;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_6 = 75;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1 = 76;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2 = 77;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3 = 78;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4 = 79;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5 = 80;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6 = 81;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1 = 82;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2 = 83;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3 = 84;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4 = 85;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5 = 86;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6 = 87;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7 = 88;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1 = 89;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2 = 90;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3 = 91;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4 = 92;
		private const short EXT_CMD_FNC00109_DEFROST_STATUS_ON = 93;
		private const short EXT_CMD_FNC00110_DEFROST_STATUS_OFF = 94;
		private const short EXT_CMD_FNC00111_ALARM_STATUS_ON = 95;
		private const short EXT_CMD_FNC00112_ALARM_STATUS_OFF = 96;


		//	Extended command internal values (basically part of internal value for compound commands)
		private const short EXT_CMD_SOFT_START_ON_INTERNAL_VALUE = 0;
		/// <summary>
		/// Each extended internal value equals its ID, including the gap from 53 to 55 and the
		/// block from 56 up. This matters because completeSchedulerTask decodes a stored command
		/// number and looks it up as an ID. For example, a stored field of 58 finds
		/// EnableValveControlOn, whose InternalValue is also 58.
		/// </summary>
		private const short EXT_CMD_SOFT_START_OFF_INTERNAL_VALUE = 1;
		private const short EXT_CMD_RED_SETPOINT_ON_INTERNAL_VALUE = 2;
		private const short EXT_CMD_RED_SETPOINT_OFF_INTERNAL_VALUE = 3;
		private const short EXT_CMD_AUX_ON_INTERNAL_VALUE = 4;
		private const short EXT_CMD_AUX_OFF_INTERNAL_VALUE = 5;
		private const short EXT_CMD_CONT_CYCLE_ON_INTERNAL_VALUE = 6;
		private const short EXT_CMD_CONT_CYCLE_OFF_INTERNAL_VALUE = 7;
		private const short EXT_CMD_AUTOTUNING_ON_INTERNAL_VALUE = 8;
		private const short EXT_CMD_AUTOTUNING_OFF_INTERNAL_VALUE = 9;
		private const short EXT_CMD_START_CONTINUE_CYCLE_1_INTERNAL_VALUE = 10;
		private const short EXT_CMD_START_CONTINUE_CYCLE_2_INTERNAL_VALUE = 11;
		private const short EXT_CMD_STOP_CYCLE_INTERNAL_VALUE = 12;
		private const short EXT_CMD_RESET_CYCLE_INTERNAL_VALUE = 13;
		private const short EXT_CMD_EXIT_PROGRAM_MODE_INTERNAL_VALUE = 14;
		private const short EXT_CMD_MUTE_ALARM_INTERNAL_VALUE = 15;
		private const short EXT_CMD_RESET_PARAMETERS_FLAG_INTERNAL_VALUE = 16;
		private const short EXT_CMD_FAN_ON_INTERNAL_VALUE = 17;
		private const short EXT_CMD_FAN_OFF_INTERNAL_VALUE = 18;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_INTERNAL_VALUE = 19;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_ON_INTERNAL_VALUE = 20;
		private const short EXT_CMD_CUSTOMIZABLE_CMD_OFF_INTERNAL_VALUE = 21;
		private const short EXT_CMD_NIGHT_DAY_FUNCTION_ON_INTERNAL_VALUE = 22;
		private const short EXT_CMD_NIGHT_DAY_FUNCTION_OFF_INTERNAL_VALUE = 23;
		private const short EXT_CMD_STANDBY_MODE_INTERNAL_VALUE = 24;
		private const short EXT_CMD_HEAT_MODE_INTERNAL_VALUE = 25;
		private const short EXT_CMD_COOL_MODE_INTERNAL_VALUE = 26;
		private const short EXT_CMD_BEGIN_CYCLE_PROGRAM_MODE_INTERNAL_VALUE = 27;
		private const short EXT_CMD_HEATING_COOLING_MODE_INTERNAL_VALUE = 28;
		private const short EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_INTERNAL_VALUE = 29;
		private const short EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_INTERNAL_VALUE = 30;
		private const short EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_INTERNAL_VALUE = 31;
		private const short EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_INTERNAL_VALUE = 32;
		private const short EXT_CMD_ON_OFF_AUX_1_MODE_INTERNAL_VALUE = 33;
		private const short EXT_CMD_ON_OFF_AUX_2_MODE_INTERNAL_VALUE = 34;
		private const short EXT_CMD_ON_OFF_AUX_3_MODE_INTERNAL_VALUE = 35;
		private const short EXT_CMD_ON_OFF_AUX_4_MODE_INTERNAL_VALUE = 36;
		private const short EXT_CMD_REG_SIM_MODE_INTERNAL_VALUE = 37;
		private const short EXT_CMD_REM_DEF_MODE_MODE_INTERNAL_VALUE = 38;
		private const short EXT_CMD_START_DEFROST_MODE_INTERNAL_VALUE = 39;
		private const short EXT_CMD_STOP_DEFROST_MODE_INTERNAL_VALUE = 40;
		private const short EXT_CMD_REM_SET_POINT_MODE_INTERNAL_VALUE = 41;
		private const short EXT_CMD_REFRIG_PRE_CHECK_ENTER_MODE_INTERNAL_VALUE = 42;
		private const short EXT_CMD_REFRIG_PRE_CHECK_EVAL_MODE_INTERNAL_VALUE = 43;
		private const short EXT_CMD_REFRIG_CHECK_MODE_INTERNAL_VALUE = 44;
		private const short EXT_CMD_PRE_TUNING_MODE_INTERNAL_VALUE = 45;
		private const short EXT_CMD_MANUAL_ALARMS_REARM_MODE_INTERNAL_VALUE = 46;
		private const short EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_INTERNAL_VALUE = 47;
		private const short EXT_CMD_ENABLE_SEQUENCE_PROGRAM_MODE_INTERNAL_VALUE = 48;
		private const short EXT_CMD_DISABLE_SEQUENCE_PROGRAM_MODE_INTERNAL_VALUE = 49;
		private const short EXT_CMD_RESET_ALARM_HISTORY_MODE_INTERNAL_VALUE = 50;
		private const short EXT_CMD_DEEP_COOLING_INTERNAL_VALUE = 51;
		private const short EXT_CMD_NUM_OF_MODE_INTERNAL_VALUE = 52;
		private const short EXT_CMD_ENABLE_ENERGY_SAVING_INTERNAL_VALUE = 56;
		private const short EXT_CMD_DISABLE_ENERGY_SAVING_INTERNAL_VALUE = 57;
		private const short EXT_CMD_ENABLE_VALVE_CONTROL_ON_INTERNAL_VALUE = 58;
		private const short EXT_CMD_DISABLE_VALVE_CONTROL_OFF_INTERNAL_VALUE = 59;
		private const short EXT_CMD_ECONOMY_MODE_ON_INTERNAL_VALUE = 60;
		private const short EXT_CMD_ECONOMY_MODE_OFF_INTERNAL_VALUE = 61;
		//Added on 4/10/2009 for better integration with TLV
		private const short EXT_CMD_FNC00126_NOLINK_OUTPUT_ON_INTERNAL_VALUE = 62;
		private const short EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF_INTERNAL_VALUE = 63;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_1_INTERNAL_VALUE = 64;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_1_INTERNAL_VALUE = 65;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_2_INTERNAL_VALUE = 66;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_2_INTERNAL_VALUE = 67;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_3_INTERNAL_VALUE = 68;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_3_INTERNAL_VALUE = 69;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_4_INTERNAL_VALUE = 70;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_4_INTERNAL_VALUE = 71;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_5_INTERNAL_VALUE = 72;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_5_INTERNAL_VALUE = 73;
		private const short EXT_CMD_FNC40022_OUTPUT_ON_6_INTERNAL_VALUE = 74;
		private const short EXT_CMD_FNC40023_OUTPUT_OFF_6_INTERNAL_VALUE = 75;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1_INTERNAL_VALUE = 76;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2_INTERNAL_VALUE = 77;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3_INTERNAL_VALUE = 78;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4_INTERNAL_VALUE = 79;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5_INTERNAL_VALUE = 80;
		private const short EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6_INTERNAL_VALUE = 81;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1_INTERNAL_VALUE = 82;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2_INTERNAL_VALUE = 83;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3_INTERNAL_VALUE = 84;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4_INTERNAL_VALUE = 85;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5_INTERNAL_VALUE = 86;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6_INTERNAL_VALUE = 87;
		private const short EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7_INTERNAL_VALUE = 88;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1_INTERNAL_VALUE = 89;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2_INTERNAL_VALUE = 90;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3_INTERNAL_VALUE = 91;
		private const short EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4_INTERNAL_VALUE = 92;
		private const short EXT_CMD_FNC00109_DEFROST_STATUS_ON_INTERNAL_VALUE = 93;
		private const short EXT_CMD_FNC00110_DEFROST_STATUS_OFF_INTERNAL_VALUE = 94;
		private const short EXT_CMD_FNC00111_ALARM_STATUS_ON_INTERNAL_VALUE = 95;
		private const short EXT_CMD_FNC00112_ALARM_STATUS_OFF_INTERNAL_VALUE = 96;


		//	Extended command names
		private const string EXT_CMD_SOFT_START_ON_NAME = "SoftStartOn";
		/// <summary>
		/// These strings become the Name of each extended command. The getter treats a non-empty
		/// name as the sign that a case matched, so an empty string here would turn that command
		/// into null for every caller.
		/// </summary>
		private const string EXT_CMD_SOFT_START_OFF_NAME = "SoftStartOff";
		private const string EXT_CMD_RED_SETPOINT_ON_NAME = "ReduceSetpointOn";
		private const string EXT_CMD_RED_SETPOINT_OFF_NAME = "ReduceSetpointOff";
		private const string EXT_CMD_AUX_ON_NAME = "AUXOn";
		private const string EXT_CMD_AUX_OFF_NAME = "AUXOff";
		private const string EXT_CMD_CONT_CYCLE_ON_NAME = "ContCycleOn";
		private const string EXT_CMD_CONT_CYCLE_OFF_NAME = "ContCycleOff";
		private const string EXT_CMD_AUTOTUNING_ON_NAME = "AutotuningOn";
		private const string EXT_CMD_AUTOTUNING_OFF_NAME = "AutotuningOff";
		private const string EXT_CMD_START_CONTINUE_CYCLE_1_NAME = "StartContinueCycle1";
		private const string EXT_CMD_START_CONTINUE_CYCLE_2_NAME = "StartContinueCycle2";
		private const string EXT_CMD_STOP_CYCLE_NAME = "StopCycle";
		private const string EXT_CMD_RESET_CYCLE_NAME = "ResetCycle";
		private const string EXT_CMD_EXIT_PROGRAM_MODE_NAME = "ExitProgramMode";
		private const string EXT_CMD_MUTE_ALARM_NAME = "MuteAlarm";
		private const string EXT_CMD_RESET_PARAMETERS_FLAG_NAME = "ResetParametersFlag";
		private const string EXT_CMD_FAN_ON_NAME = "FanOn";
		private const string EXT_CMD_FAN_OFF_NAME = "FanOff";
		private const string EXT_CMD_CUSTOMIZABLE_CMD_NAME = "CustomizableCommand";
		private const string EXT_CMD_CUSTOMIZABLE_CMD_ON_NAME = "CustomizableCommandOn";
		private const string EXT_CMD_CUSTOMIZABLE_CMD_OFF_NAME = "CustomizableCommandOff";
		private const string EXT_CMD_NIGHT_DAY_FUNCTION_ON_NAME = "NightDayFunctionOn";
		private const string EXT_CMD_NIGHT_DAY_FUNCTION_OFF_NAME = "NightDayFunctionOff";
		private const string EXT_CMD_STANDBY_MODE_NAME = "StandbyMode";
		private const string EXT_CMD_HEAT_MODE_NAME = "HeatMode";
		private const string EXT_CMD_COOL_MODE_NAME = "CoolMode";
		private const string EXT_CMD_BEGIN_CYCLE_PROGRAM_MODE_NAME = "BeginCycleProgram";
		private const string EXT_CMD_HEATING_COOLING_MODE_NAME = "HeatingCooling";
		private const string EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_NAME = "EnergySaving";
		private const string EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_NAME = "EconomySuction1";
		private const string EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_NAME = "EconomySuction2";
		private const string EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_NAME = "EconomyDeliverySection";
		private const string EXT_CMD_ON_OFF_AUX_1_MODE_NAME = "OnOffAux1";
		private const string EXT_CMD_ON_OFF_AUX_2_MODE_NAME = "OnOffAux2";
		private const string EXT_CMD_ON_OFF_AUX_3_MODE_NAME = "OnOffAux3";
		private const string EXT_CMD_ON_OFF_AUX_4_MODE_NAME = "OnOffAux4";
		private const string EXT_CMD_REG_SIM_MODE_NAME = "RegSim";
		private const string EXT_CMD_REM_DEF_MODE_MODE_NAME = "RemDefMode";
		private const string EXT_CMD_START_DEFROST_MODE_NAME = "StartDefrost";
		private const string EXT_CMD_STOP_DEFROST_MODE_NAME = "StopDefrost";
		private const string EXT_CMD_REM_SET_POINT_MODE_NAME = "RemSetPoint";
		private const string EXT_CMD_REFRIG_PRE_CHECK_ENTER_MODE_NAME = "RefrigPreCheckEnter";
		private const string EXT_CMD_REFRIG_PRE_CHECK_EVAL_MODE_NAME = "RefrigPreCheckEval";
		private const string EXT_CMD_REFRIG_CHECK_MODE_NAME = "RefrigCheck";
		private const string EXT_CMD_PRE_TUNING_MODE_NAME = "PreTuning";
		private const string EXT_CMD_MANUAL_ALARMS_REARM_MODE_NAME = "AlarmManualReset";
		private const string EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_NAME = "RemoteOnOff";
		private const string EXT_CMD_ENABLE_SEQUENCE_PROGRAM_MODE_NAME = "EnableSequenceProgram";
		private const string EXT_CMD_DISABLE_SEQUENCE_PROGRAM_MODE_NAME = "DisableSequenceProgram";
		private const string EXT_CMD_RESET_ALARM_HISTORY_MODE_NAME = "ResetAlarmHistory";
		private const string EXT_CMD_DEEP_COOLING_MODE_NAME = "DeepCooling";
		private const string EXT_CMD_NUM_OF_MODE_NAME = "ExtNumOf";
		//added on 3/4/07
		private const string EXT_CMD_ENABLE_ENERGY_SAVING_NAME = "EnableEnergySaving";
		private const string EXT_CMD_DISABLE_ENERGY_SAVING_NAME = "DisableEnergySaving";
		private const string EXT_CMD_ENABLE_VALVE_CONTROL_ON_NAME = "EnableValveControlOn";
		private const string EXT_CMD_DISABLE_VALVE_CONTROL_OFF_NAME = "DisableValveControlOff";
		private const string EXT_CMD_ECONOMY_MODE_ON_NAME = "EconomyModeOn";
		private const string EXT_CMD_ECONOMY_MODE_OFF_NAME = "EconomyModeOff";
		//Added on 4/10/2009 for better integration with TLV
		private const string EXT_CMD_FNC00126_NOLINK_OUTPUT_ON_NAME = "NoLinkOutputOn";
		private const string EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF_NAME = "NoLinkOutputOff";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_1_NAME = "Output1On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_1_NAME = "Output1Off";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_2_NAME = "Output2On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_2_NAME = "Output2Off";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_3_NAME = "Output3On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_3_NAME = "Output3Off";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_4_NAME = "Output4On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_4_NAME = "Output4Off";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_5_NAME = "Output5On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_5_NAME = "Output5Off";
		private const string EXT_CMD_FNC40022_OUTPUT_ON_6_NAME = "Output6On";
		private const string EXT_CMD_FNC40023_OUTPUT_OFF_6_NAME = "Output6Off";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1_NAME = "AlarmSilencingOnOutput1";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2_NAME = "AlarmSilencingOnOutput2";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3_NAME = "AlarmSilencingOnOutput3";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4_NAME = "AlarmSilencingOnOutput4";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5_NAME = "AlarmSilencingOnOutput5";
		private const string EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6_NAME = "AlarmSilencingOnOutput6";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1_NAME = "ResetAlarmOnInput1";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2_NAME = "ResetAlarmOnInput2";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3_NAME = "ResetAlarmOnInput3";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4_NAME = "ResetAlarmOnInput4";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5_NAME = "ResetAlarmOnInput5";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6_NAME = "ResetAlarmOnInput6";
		private const string EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7_NAME = "ResetAlarmOnInput7";
		private const string EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1_NAME = "SelectionControlForFunctioningMode1";
		private const string EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2_NAME = "SelectionControlForFunctioningMode2";
		private const string EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3_NAME = "SelectionControlForFunctioningMode3";
		private const string EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4_NAME = "SelectionControlForFunctioningMode4";
		private const string EXT_CMD_DEFROST_STATUS_ON_NAME = "DefrostingStatusOn";
		private const string EXT_CMD_DEFROST_STATUS_OFF_NAME = "DefrostingStatusOff";
		private const string EXT_CMD_ALARM_STATUS_ON_NAME = "AlarmStatusOn";
		private const string EXT_CMD_ALARM_STATUS_OFF_NAME = "AlarmStatusOff";

		/// <summary>
		/// These are the device command codes for extended commands. Several extended command IDs
		/// map onto one code and are told apart by CommandMode.
		/// </summary>
		private const short DAM_COMMAND_EXT_SOFT_START = 0;
		/// <summary>
		/// The numbering does not follow the command IDs and has gaps, so a code cannot be computed
		/// from an ID in general. Reset alarm history and deep cooling use 51 and 55, outside the
		/// run from 0 to 41. From the no-link output commands onward the codes run steadily, as
		/// traced in the switch.
		/// </summary>
		private const short DAM_COMMAND_EXT_SET_REDUCED = 1;
		private const short DAM_COMMAND_EXT_OUTPUT_AUX = 2;
		private const short DAM_COMMAND_EXT_REG_CYCLIC = 3;
		private const short DAM_COMMAND_EXT_AUTO_TUNING = 4;
		private const short DAM_COMMAND_EXT_START_CYCLE = 5;
		private const short DAM_COMMAND_EXT_START_CYCLE_2 = 6;
		private const short DAM_COMMAND_EXT_STOP_CYCLE = 7;
		private const short DAM_COMMAND_EXT_RESET_CYCLE = 8;
		private const short DAM_COMMAND_EXT_END_CYCLE_PROGRAM = 9;
		private const short DAM_COMMAND_EXT_MUTE_ALARM = 10;
		private const short DAM_COMMAND_EXT_RESET_MEMO_PARAM = 11;
		private const short DAM_COMMAND_EXT_FAN = 12;
		private const short DAM_COMMAND_EXT_CUSTOMIZE_SIMPLE = 13;
		private const short DAM_COMMAND_EXT_CUSTOMIZE_ON_OFF = 14;
		private const short DAM_COMMAND_EXT_NIGHT_AND_DAY = 15;
		private const short DAM_COMMAND_EXT_STANDBY = 16;
		private const short DAM_COMMAND_EXT_HEAT = 17;
		private const short DAM_COMMAND_EXT_COOL = 18;
		private const short DAM_COMMAND_EXT_BEGIN_CYCLE_PROGRAM = 19;
		private const short DAM_COMMAND_EXT_HEATING_COOLING = 20;
		private const short DAM_COMMAND_EXT_ENERGY_SAVING_FUNCTION = 21;
		private const short DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_1 = 22;
		private const short DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_2 = 23;
		private const short DAM_COMMAND_EXT_ECONOMY_FUNCTION_DISCHARGE = 24;
		private const short DAM_COMMAND_EXT_ON_OFF_AUX_1 = 25;
		private const short DAM_COMMAND_EXT_ON_OFF_AUX_2 = 26;
		private const short DAM_COMMAND_EXT_ON_OFF_AUX_3 = 27;
		private const short DAM_COMMAND_EXT_ON_OFF_AUX_4 = 28;
		private const short DAM_COMMAND_EXT_REG_SIM = 29;
		private const short DAM_COMMAND_EXT_REM_DEF_MODE = 30;
		private const short DAM_COMMAND_EXT_START_DEFROST = 31;
		private const short DAM_COMMAND_EXT_STOP_DEFROST = 32;
		private const short DAM_COMMAND_EXT_REM_SET_POINT = 33;
		private const short DAM_COMMAND_EXT_REFRIG_PRE_CHECK_ENTER = 34;
		private const short DAM_COMMAND_EXT_REFRIG_PRE_CHECK_EVAL = 35;
		private const short DAM_COMMAND_EXT_REFRIG_CHECK = 36;
		private const short DAM_COMMAND_EXT_PRE_TUNING = 37;
		private const short DAM_COMMAND_EXT_MANUAL_ALARMS_REARM = 38;
		private const short DAM_COMMAND_EXT_REMOTE_ONOFF_TOGGLE = 39;
		private const short DAM_COMMAND_EXT_ENABLE_SEQUENCE_PROGRAM = 40;
		private const short DAM_COMMAND_EXT_DISABLE_SEQUENCE_PROGRAM = 41;
		private const short DAM_COMMAND_EXT_RESET_ALARM_HISTORY = 51;
		private const short DAM_COMMAND_EXT_DEEP_COOLING = 55;
		private const short DAM_COMMAND_EXT_NUM_OF = 43;
		private const short DAM_COMMAND_EXT_FNC00118_ENERGY_SAVING = 56;
		private const short DAM_COMMAND_EXT_FNC00107_ENABLE_VALVE_ON = 43;
		private const short DAM_COMMAND_EXT_FNC00108_DISABLE_VALVE_OFF = 44;
		private const short DAM_COMMAND_EXT_FNC00109_DEFROST_STATUS_ON = 46;
		private const short DAM_COMMAND_EXT_FNC00110_DEFROST_STATUS_OFF = 47;
		private const short DAM_COMMAND_EXT_FNC00111_ALARM_STATUS_ON = 48;
		private const short DAM_COMMAND_EXT_FNC00112_ALARM_STATUS_OFF = 49;
		private const short DAM_COMMAND_EXT_FNC00013_ECONOMY_MODE = 57;
		private const short DAM_COMMAND_EXT_FNC00126_NOLINK_OUTPUT_ON = 59;
		private const short DAM_COMMAND_EXT_FNC00127_NOLINK_OUTPUT_OFF = 60;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_1 = 61;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_1 = 62;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_2 = 63;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_2 = 64;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_3 = 65;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_3 = 66;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_4 = 67;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_4 = 68;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_5 = 69;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_5 = 70;
		private const short DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_6 = 71;
		private const short DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_6 = 72;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_1 = 73;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_2 = 74;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_3 = 75;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_4 = 76;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_5 = 77;
		private const short DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_6 = 78;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_1 = 79;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_2 = 80;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_3 = 81;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_4 = 82;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_5 = 83;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_6 = 84;
		private const short DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_7 = 85;
		private const short DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1 = 86;
		private const short DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2 = 87;
		private const short DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3 = 88;
		private const short DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4 = 89;

		//	Command modes
		private const short COMMAND_DIGITAL_RELEASE = 0;
		/// <summary>
		/// Release is 0, press 1 and pulse 2. Every case in both command switches sets one of these
		/// three values. Only a default case writes -1, and that object is thrown away before it is
		/// returned.
		/// </summary>
		private const short COMMAND_DIGITAL_PRESS = 1;
		private const short COMMAND_DIGITAL_PULSE = 2;

	//*
	//*	Private methods
	//*
		/// <summary>
		/// Save SchedulerTask resources to DB
		/// </summary>
		/// <param name="theTask">task to update</param>
		private void saveSchedulerTaskResources(SchedulerTask theTask)
		{
			// Replaces the task's stored variable rows with the contents of ResourcesList. All
			// rows for the task ID are deleted, then one insert runs for each list entry. An empty
			// list leaves the task with no rows, and a value that appears twice in the list gets
			// two inserts. Both statements key on theTask.ID, so that ID must already be final;
			// SaveTask calls this method only after the task itself has been stored.
			System.Data.SqlClient.SqlConnection aConnection = null;

			try
			{
				//	Open connection
				aConnection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
				string strQuery;

				//	Delete all task resources
				strQuery = string.Format("delete from AutomatiReportVar where ID_Report = {0}", theTask.ID);
				ADONETHelper.SQLServer.ExecuteCommand(aConnection, strQuery);

				//	Insert all new/edited resources
				foreach (int aResource in theTask.ResourcesList)
				{
					// The task ID and the variable ID are formatted into the SQL text as plain
					// numbers. Each insert is a separate statement sent on the shared connection.
					strQuery = string.Format("insert into AutomatiReportVar(ID_Report,ID_Var) values ({0},{1}) ",
						theTask.ID, aResource);

					ADONETHelper.SQLServer.ExecuteCommand(aConnection, strQuery);
				}
			}
			finally
			{
				// The connection is closed in finally, so it is released even when a statement
				// throws partway through the inserts.
				ADONETHelper.SQLServer.CloseConnection(aConnection);
			}
		}

		/// <summary>
		/// Complete SchedulerTask from B.L.
		/// </summary>
		/// <param name="theTask">task to complete</param>
		private void completeSchedulerTask(SchedulerTask theTask)
		{
			// A null task is ignored rather than rejected.
			if (theTask == null)
				return;

			//	Entity 'SchedulerTask' is completely initialized, "new" flag must be "unset" (XML serialization)
			theTask.IsNew = false;

			//	Decode internal type => action type index, command index, periodicity class
			short internalType = theTask.InternalType;
			// Both indexes stay -1 unless a range below matches; an internal type from 3000 up to
			// 9999, or a negative one, matches no range, and the task is then left without action
			// type, command, periodicity or resources.
			short actionTypeIndex = -1;
			// commandIndex is set only for the two command action types. It stays a local value:
			// the task receives the command object built from it, not the number itself.
			short commandIndex = -1;

			// The ranges are tested from lowest to highest, so each later branch only needs its
			// own upper bound: below 1000 is print, 1000 to 1999 Excel export, and 2000 to 2999
			// text export.
			if (internalType < EXPORT_EXCEL_ACTION_TYPE_INTERNAL_VALUE)
			{
				// Example: InternalType 3 is below 1000, so the task prints. Its last two digits,
				// 03, later select hourly, and no command is decoded for it.
				actionTypeIndex = PRINT_ACTION_TYPE_ID;
			}
			else if (internalType < EXPORT_TEXT_ACTION_TYPE_INTERNAL_VALUE)
			{
				// Example: 1502 is at least 1000 and below 2000, so it is an Excel export. Its
				// periodicity field 02 gives daily, and Command is set to null.
				actionTypeIndex = EXPORT_EXCEL_ACTION_TYPE_ID;
			}
			else if (internalType < EXPORT_TEXT_ACTION_TYPE_INTERNAL_VALUE + 1000)
			{
				// Example: 2900 is a text export with periodicity field 00, so it becomes monthly.
				// Whether it counts by day of week or by day of month then depends only on
				// ReportWeekMonth.
				actionTypeIndex = EXPORT_TEXT_ACTION_TYPE_ID;
			}
			else if ((internalType >= NETWORK_COMMAND_ACTION_TYPE_INTERNAL_VALUE) && (internalType < EXTENDED_COMMAND_ACTION_TYPE_INTERNAL_VALUE))
			{
				// Only this branch needs a lower bound, because the branches before it stop at
				// 2999. Example: 10100 falls here, and its hundreds field gives network command 1,
				// PowerOff, with monthly periodicity.
				actionTypeIndex = NETWORK_COMMAND_ACTION_TYPE_ID;
			}
			else if (internalType >= EXTENDED_COMMAND_ACTION_TYPE_INTERNAL_VALUE)
			{
				// Every value from 20000 up to the short maximum lands here. For example, 20000
				// itself decodes as extended command 0, SoftStartOn, run monthly.
				actionTypeIndex = EXTENDED_COMMAND_ACTION_TYPE_ID;
			}

			// -1 means no range matched. Only a matched task goes on to receive an action type, a
			// command, a periodicity class and its resources. An unmatched task keeps whatever
			// those properties already held.
			if (actionTypeIndex > -1)
			{
				//	Action type object
				theTask.ActionType = GetSchedulerActionType(actionTypeIndex);

				// Only command action types carry a command; print and export tasks always get a
				// null Command so that no stale one survives a reload.
				if ((actionTypeIndex != PRINT_ACTION_TYPE_ID) && (actionTypeIndex != EXPORT_EXCEL_ACTION_TYPE_ID) && (actionTypeIndex != EXPORT_TEXT_ACTION_TYPE_ID))
				{
					//	Command type object
					SchedulerCommandType cmdType = 
						((actionTypeIndex == NETWORK_COMMAND_ACTION_TYPE_ID)
						? SchedulerCommandType.Network : SchedulerCommandType.Extended);

					// The internal type packs three fields in decimal: action base (thousands or
					// ten-thousands), command ID in the hundreds and periodicity in the last two
					// digits. For example, 20502 gives 20502 % 10000 = 502 and 502 / 100 = 5, so
					// command 5 (AUXOff) of the extended set, and 20502 % 100 = 2 means daily.
					// 10701 decodes to network command 7 (ClockSynchro), run weekly.
					commandIndex = (short) ((internalType % 10000) / 100);
					// GetSchedulerCommand returns null for an ID it does not know, so Command can
					// be null here even for a command task.
					theTask.Command = GetSchedulerCommand(cmdType, commandIndex);
				}
				else
				{
					theTask.Command = null;
				}

				// The last two digits select the periodicity class. 0 is monthly, and
				// ReportWeekMonth decides whether the month is counted by day of week or by day of
				// month. 1 is weekly, 2 daily and 3 hourly; any other value becomes Undefined.
				switch (internalType % 100)
				{
					case 0:
					{
						// ReportWeekMonth comes from the loaded task, so the monthly variant
						// depends on a stored flag and not on the InternalType digits. When it is
						// true the month is counted by day of week; otherwise by day of month.
						if( theTask.ReportWeekMonth == true )
						{
							theTask.Periodicity.Class = SchedulerPeriodicityClass.Monthly_DayOfWeek;
						}
						else 
						{
							theTask.Periodicity.Class = SchedulerPeriodicityClass.Monthly_DayOfMonth;
						}
						break;
					}
					case 1:
					{
						theTask.Periodicity.Class = SchedulerPeriodicityClass.Weekly;
						break;
					}
					case 2:
					{
						theTask.Periodicity.Class = SchedulerPeriodicityClass.Daily;
						break;
					}
					case 3:
					{
						theTask.Periodicity.Class = SchedulerPeriodicityClass.Hourly;
						break;
					}
					// Periodicity fields from 4 to 99 reach this branch. The class is still
					// assigned, so a class set before completion never survives for such a task.
					default:
					{
						theTask.Periodicity.Class = SchedulerPeriodicityClass.Undefined;
						break;
					}
				}
				// set periodicity
				theTask.Refresh();

				//	Resources for this task
				System.Data.SqlClient.SqlConnection aConnection = null;
				System.Data.SqlClient.SqlDataReader aReader = null;
				try
				{
					string strQuery;
					aConnection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Renvora);
					// The rows come back sorted by ID_Var, so ResourcesList is always in ascending
					// order after loading, whatever order it was saved in.
					strQuery = string.Format("select ID_Var from AutomatiReportVar where ID_Report = {0} order by ID_Var", theTask.ID);
					aReader = ADONETHelper.SQLServer.ExecuteReader(aConnection, strQuery);
					// The list is cleared first, so completing the same task twice does not
					// duplicate its variables.
					theTask.ResourcesList.Clear();
					// Each row adds one int. A task with no stored rows ends with an empty list,
					// because the list was cleared before reading.
					while (aReader.Read())
					{
						// GetSqlInt32(0).Value reads ID_Var as an int. The column must hold no
						// NULL for a matching row, because reading Value from a null SqlInt32
						// throws.
						theTask.ResourcesList.Add(aReader.GetSqlInt32(0).Value);
					}
				}
				finally
				{
					// The reader is closed before the connection because the reader depends on
					// that connection. Both calls run even when the query or the read loop throws.
					ADONETHelper.SQLServer.CloseReader(aReader);
					ADONETHelper.SQLServer.CloseConnection(aConnection);
				}
			}
		}

		/// <summary>
		/// Completing collection of scheduler tasks (fill each object with periodicity and resources)
		/// </summary>
		/// <param name="theTasks">tasks from storage</param>
		private List<ISchedulerTask> createTaskList(IList<SchedulerTask> theTasks)
		{
			// The returned list holds the same SchedulerTask objects that were passed in, in the
			// same order. Each one is completed in place before it is added.
			int iCount = 0;
			if (theTasks != null)
			{
				iCount = theTasks.Count;
			}
			// The list is given its final size up front, since exactly one entry is added per
			// task.
			List<ISchedulerTask> taskList = new List<ISchedulerTask>(iCount);

			//	Complete each element in collection
			foreach (SchedulerTask aTask in theTasks)
			{
				// Every task is added whether or not its InternalType matched a range. Completion
				// also clears IsNew on each task, so a later SaveTask on any of them updates
				// rather than inserts.
				completeSchedulerTask(aTask);
				taskList.Add(aTask);
			}

			return taskList;
		}

	//*
	//*	Interface ISchedulerManager4Storage
	//*
		/// <summary>
		/// Getting all the scheduler tasks that have to be run.
		/// </summary>
		/// <returns>collection of tasks</returns>
		public List<ISchedulerTask> GetScheduledTasks()
		{
			//	Fetch scheduler tasks from database
			NHibernateProvider<SchedulerTask> aNHProvider = new NHibernateProvider<SchedulerTask>();
			// LoadAll returns every stored task and nothing here filters by schedule or
			// periodicity. The caller gets all tasks, each completed, and decides itself which
			// ones are due.
			IList<SchedulerTask> aSchedulerTaskList = aNHProvider.LoadAll();

			// Completion adds one SQL query per task for its variable list, on top of the single
			// NHibernate load.
			return createTaskList(aSchedulerTaskList);
		}

		/// <summary>
		/// Gets the scheduled task.
		/// </summary>
		/// <param name="taskID">The task ID to found.</param>
		/// <returns></returns>
		public ISchedulerTask GetScheduledTask(int taskID)
		{
			// theTask stays null when no task has the given ID. In that case no completion runs,
			// no resource query is made, and null is returned.
			ISchedulerTask theTask = null;
			NHibernateProvider<SchedulerTask> nh = new NHibernateProvider<SchedulerTask>();

			// get task from NH
			SchedulerTask t = nh.GetItemById(taskID, null);
			if (t != null)
			{
				//	Complete B.L. part of task
				completeSchedulerTask(t);

				// cast SchedulerTask to ISchedulerTask
				theTask = (ISchedulerTask)t;
			}

			// return task if it is exists, else return null
			return theTask;
		}

		/// <summary>
		/// Saving task (if the object is new, make insert otherwise update). 
		/// </summary>
		/// <param name="theTask">Task to save</param>
		public void SaveTask(ISchedulerTask theTask)
		{
			// Both name checks run before anything touches storage, so a rejected name leaves the
			// stored task and its variable rows unchanged. Each exception carries a dictionary
			// module ID and a label ID in addition to its message text. theTask must not be null,
			// because its Name is read first.
			BusinessLayerException eTask;

			//	Rule: name cannot be empty string
			if (string.IsNullOrEmpty(theTask.Name))
			{
				// IsNullOrEmpty rejects both a null and an empty name. A name made only of spaces
				// passes this check because its length is above zero.
				eTask = new BusinessLayerException("Mandatory data are missing");
				eTask.DictionaryModuleId = 1;
				eTask.DictionaryLabelId = 1146;

				throw eTask;
			}

			//	Rule: name cannot exceed given number of chars
			if (theTask.Name.Length > MAX_NAME_LEN)
			{
				// The limit is inclusive: a name of exactly 50 characters is accepted, and one of
				// 51 characters is rejected.
				eTask = new BusinessLayerException("The typed value is too long");
				eTask.DictionaryModuleId = 1;
				eTask.DictionaryLabelId = 1310;

				throw eTask;
			}
			
			// A new provider is created for each call here, as in every method of this class; no
			// provider is kept on the instance between calls.
			NHibernateProvider<SchedulerTask> nh = new NHibernateProvider<SchedulerTask>();
			// theTask must actually be a SchedulerTask. For any other ISchedulerTask
			// implementation this cast throws InvalidCastException, and that happens after the
			// name checks have passed but before anything is stored.
			SchedulerTask pTask = (SchedulerTask)theTask;
			// InternalType is what is stored: rebuild it from the action type, command and
			// periodicity the caller set.
			pTask.Refresh();

			// IsNew is true only for objects from CreateNewSchedulerTask; completed tasks have it
			// cleared, so they are updated rather than inserted again.
			if (pTask.IsNew)
			{
				// SaveNew stores the task with the ID that CreateNewSchedulerTask assigned to it.
				// The variable rows that follow use that same ID.
				nh.SaveNew(pTask);
			}
			else
			{
				nh.Save(pTask);
			}

			//	Update all associated task resources
			saveSchedulerTaskResources(pTask);
		}

		/// <summary>
		/// Deleting a task object
		/// </summary>
		/// <param name="theTask">Task to delete</param>
		public void DeleteTask(ISchedulerTask theTask)
		{

			// The ID is read before Delete, so the follow-up query uses the value the task had
			// when it was passed in.
			int nTaskID = theTask.ID;
			// The task row is removed first through NHibernate, then its variable rows through a
			// separate SQL statement. As in SaveTask, the cast requires theTask to be a
			// SchedulerTask.
			NHibernateProvider<SchedulerTask> nh = new NHibernateProvider<SchedulerTask>();
			nh.Delete((SchedulerTask) theTask);

			//	Clear any associated task resources
			string strQuery = string.Format("delete from AutomatiReportVar where ID_Report = {0}", nTaskID);
			// Unlike saveSchedulerTaskResources, this call passes the data source type rather than
			// a connection the method opened itself, and no connection is closed here.
			ADONETHelper.SQLServer.ExecuteCommand(DataSourceType.Renvora, strQuery);
		}

		/// <summary>
		/// Creating a new blank task object
		/// </summary>
		/// <returns></returns>
		public ISchedulerTask CreateNewSchedulerTask()
		{
			ISchedulerTask theTask = null;
			NHibernateProvider<SchedulerTask> nh = new NHibernateProvider<SchedulerTask>();

			// load all tasks
			IList<SchedulerTask> tasks = nh.LoadAll();

			// find maximal ID
			int maxId = 0;
			// Every stored task is loaded only to find the highest ID. With stored IDs 3, 7 and 5
			// the new task gets 8. With no tasks, maxId stays 0 and the first ID is 1. IDs of 0 or
			// below never raise maxId.
			foreach (SchedulerTask t in tasks)
			{
				if (t.ID > maxId)
				{
                    maxId = t.ID;
				}
			}
		
			// crete new task object with ID bigger then current maximal ID
			SchedulerTask newTask = new SchedulerTask();
			// The ID is fixed here, before anything is stored. Two tasks created before either one
			// is saved would therefore receive the same ID, so each new task should be saved
			// before the next is created.
			newTask.ID = maxId + 1;
			// IsNew makes the next SaveTask call insert this task instead of updating it.
			newTask.IsNew = true;
		
			// return task, cast to ISchedulerTask interface
			theTask = newTask;
			// Nothing has been stored yet. The task reaches storage only through SaveTask, which
			// first requires a non-empty name of at most 50 characters.
			return theTask;
		}

		/// <summary>
		/// Listing all the action types.
		/// </summary>
		/// <returns></returns>
		public List<ISchedulerActionType> GetAllSchedulerActionTypes()
		{
			// Five entries in action type ID order, 0 to 4. Each call builds new objects, and
			// every ID asked for has a case, so no entry is null.
			List<ISchedulerActionType> actionTypeList = new List<ISchedulerActionType>();
			actionTypeList.Add(GetSchedulerActionType(PRINT_ACTION_TYPE_ID));
			actionTypeList.Add(GetSchedulerActionType(EXPORT_EXCEL_ACTION_TYPE_ID));
			actionTypeList.Add(GetSchedulerActionType(EXPORT_TEXT_ACTION_TYPE_ID));
			actionTypeList.Add(GetSchedulerActionType(NETWORK_COMMAND_ACTION_TYPE_ID));
			actionTypeList.Add(GetSchedulerActionType(EXTENDED_COMMAND_ACTION_TYPE_ID));

			return actionTypeList;
		}

		/// <summary>
		/// Listing all the network commands.
		/// </summary>
		/// <returns></returns>
		public List<ISchedulerCommand> GetAllSchedulerNetworkCommands()
		{
			// Eight commands in ID order, 0 to 7, each with a case in GetSchedulerNetworkCommand,
			// so the list holds no null. The objects are built fresh on every call, so changing
			// one does not touch the lists returned by other calls.
			List<ISchedulerCommand> netCommandList = new List<ISchedulerCommand>();
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_POWER_ON_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_POWER_OFF_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_LIGHT_ON_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_LIGHT_OFF_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_DEFROST_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_KEYBOARD_LOCK_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_KEYBOARD_UNLOCK_ID));
			netCommandList.Add(GetSchedulerNetworkCommand(NET_CMD_CLOCK_SYNCRO_ID));

			return netCommandList;
		}

		/// <summary>
		/// Listing all the extended commands.
		/// </summary>
		/// <returns></returns>
		public List<ISchedulerCommand> GetAllSchedulerExtendedCommands()
		{
			// The entries follow ascending ID, but the list is an explicit selection rather than a
			// loop over a range. An extended command appears here only when a line below adds it.
			// Every ID added has a case in GetSchedulerExtendedCommand, so no entry is null; a new
			// line must keep that true.
			List<ISchedulerCommand> extCommandList = new List<ISchedulerCommand>();
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_SOFT_START_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_SOFT_START_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_RED_SETPOINT_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_RED_SETPOINT_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_AUX_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_AUX_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_CONT_CYCLE_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_CONT_CYCLE_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_AUTOTUNING_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_AUTOTUNING_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_START_CONTINUE_CYCLE_1_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_START_CONTINUE_CYCLE_2_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_STOP_CYCLE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_RESET_CYCLE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_EXIT_PROGRAM_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_MUTE_ALARM_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_RESET_PARAMETERS_FLAG_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FAN_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FAN_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_CUSTOMIZABLE_CMD_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_CUSTOMIZABLE_CMD_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_CUSTOMIZABLE_CMD_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_NIGHT_DAY_FUNCTION_ON_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_NIGHT_DAY_FUNCTION_OFF_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_STANDBY_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_HEAT_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_COOL_MODE_ID));

			// The selection resumes at ID 29, the energy saving function, after cool mode at 26,
			// and runs through ID 36.
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ON_OFF_AUX_1_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ON_OFF_AUX_2_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ON_OFF_AUX_3_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ON_OFF_AUX_4_MODE_ID));
			
			// Continues with IDs 46 and 47, the manual alarm rearm and the remote on/off toggle,
			// then IDs 50 and 51.
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_MANUAL_ALARMS_REARM_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_RESET_ALARM_HISTORY_MODE_ID));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_DEEP_COOLING_MODE_ID));

            //added on 3/4/07
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ENABLE_ENERGY_SAVING_ID));
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_DISABLE_ENERGY_SAVING_ID));
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ENABLE_VALVE_CONTROL_ON_ID));
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_DISABLE_VALVE_CONTROL_OFF_ID));
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ECONOMY_MODE_ON_ID));
            extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_ECONOMY_MODE_OFF_ID));

			//Added on 4/10/2009 for better integration with TLV
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00126_NOLINK_OUTPUT_ON));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_1));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_1));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_2));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_2));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_3));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_3));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_4));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_4));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_5));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_5));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40022_OUTPUT_ON_6));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40023_OUTPUT_OFF_6));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00109_DEFROST_STATUS_ON));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00110_DEFROST_STATUS_OFF));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00111_ALARM_STATUS_ON));
			extCommandList.Add(GetSchedulerExtendedCommand(EXT_CMD_FNC00112_ALARM_STATUS_OFF));
			return extCommandList;
		}

		/// <summary>
		/// Builds the extended command for an ID, or returns null when the ID has no case. On/off
		/// pairs share one device CommandValue and differ only in CommandMode, with press for on
		/// and release for off; one-shot actions use pulse.
		/// </summary>
		public ISchedulerCommand GetSchedulerExtendedCommand(int commandID)
		{
			// extCommand stays null unless a case sets a non-empty name. The SchedulerCommand is
			// created before the switch with type Extended and the requested ID, so a returned
			// command always reports the ID that was asked for.
			ISchedulerCommand extCommand = null;
			SchedulerCommand cmdObj = new SchedulerCommand(SchedulerCommandType.Extended, commandID);
			switch (commandID)
			{
				// Soft start is the first pair, IDs 0 and 1. Both use device code 0 and differ
				// only in mode, and their internal values, 0 and 1, equal their IDs.
				case EXT_CMD_SOFT_START_ON_ID:
				{
					cmdObj.Name = EXT_CMD_SOFT_START_ON_NAME;
					cmdObj.DescriptionLocaleID = 920;	//"Resets soft start"
					cmdObj.InternalValue = EXT_CMD_SOFT_START_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_SOFT_START;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_SOFT_START_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_SOFT_START_OFF_NAME;
					cmdObj.DescriptionLocaleID = 921;	//"Idle – no function"
					cmdObj.InternalValue = EXT_CMD_SOFT_START_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_SOFT_START;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_RED_SETPOINT_ON_ID:
				{
					cmdObj.Name = EXT_CMD_RED_SETPOINT_ON_NAME;
					cmdObj.DescriptionLocaleID = 922;	//"Switches the set point to the reduced value"
					cmdObj.InternalValue = EXT_CMD_RED_SETPOINT_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_SET_REDUCED;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_RED_SETPOINT_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_RED_SETPOINT_OFF_NAME;
					cmdObj.DescriptionLocaleID = 923;	//"Switches the set point to the normal value"
					cmdObj.InternalValue = EXT_CMD_RED_SETPOINT_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_SET_REDUCED;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_AUX_ON_ID:
				{
					cmdObj.Name = EXT_CMD_AUX_ON_NAME;
					cmdObj.DescriptionLocaleID = 924;	//"Set the AUX output to 1 state"
					cmdObj.InternalValue = EXT_CMD_AUX_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_OUTPUT_AUX;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_AUX_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_AUX_OFF_NAME;
					cmdObj.DescriptionLocaleID = 925;	//"Set the AUX output to 0 state"
					cmdObj.InternalValue = EXT_CMD_AUX_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_OUTPUT_AUX;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_CONT_CYCLE_ON_ID:
				{
					cmdObj.Name = EXT_CMD_CONT_CYCLE_ON_NAME;
					cmdObj.DescriptionLocaleID = 926;	//"Beginnings an on-going cycle"
					cmdObj.InternalValue = EXT_CMD_CONT_CYCLE_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_REG_CYCLIC;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_CONT_CYCLE_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_CONT_CYCLE_OFF_NAME;
					cmdObj.DescriptionLocaleID = 927;	//"Idle – no function"
					cmdObj.InternalValue = EXT_CMD_CONT_CYCLE_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_REG_CYCLIC;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_AUTOTUNING_ON_ID:
				{
					cmdObj.Name = EXT_CMD_AUTOTUNING_ON_NAME;
					cmdObj.DescriptionLocaleID = 928;	//"Activates the auto-tuning procedure"
					cmdObj.InternalValue = EXT_CMD_AUTOTUNING_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_AUTO_TUNING;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_AUTOTUNING_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_AUTOTUNING_OFF_NAME;
					cmdObj.DescriptionLocaleID = 929;	//"Stop the auto-tuning procedure"
					cmdObj.InternalValue = EXT_CMD_AUTOTUNING_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_AUTO_TUNING;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				// From here through the parameter reset, each command is a single action with no
				// off partner, so each uses pulse. The two start-cycle variants do not share a
				// code: they use 5 and 6.
				case EXT_CMD_START_CONTINUE_CYCLE_1_ID:
				{
					cmdObj.Name = EXT_CMD_START_CONTINUE_CYCLE_1_NAME;
					cmdObj.DescriptionLocaleID = 930;	//"Begin a dynamic (time restrained) cycle"
					cmdObj.InternalValue = EXT_CMD_START_CONTINUE_CYCLE_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_START_CYCLE;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_START_CONTINUE_CYCLE_2_ID:
				{
					cmdObj.Name = EXT_CMD_START_CONTINUE_CYCLE_2_NAME;
					cmdObj.DescriptionLocaleID = 931;	//"Begin a static (time unrestrained) cycle"
					cmdObj.InternalValue = EXT_CMD_START_CONTINUE_CYCLE_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_START_CYCLE_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_STOP_CYCLE_ID:
				{
					cmdObj.Name = EXT_CMD_STOP_CYCLE_NAME;
					cmdObj.DescriptionLocaleID = 932;	//"Halts a cycle"
					cmdObj.InternalValue = EXT_CMD_STOP_CYCLE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_STOP_CYCLE;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_RESET_CYCLE_ID:
				{
					cmdObj.Name = EXT_CMD_RESET_CYCLE_NAME;
					cmdObj.DescriptionLocaleID = 933;	//"Resets the active cycle"
					cmdObj.InternalValue = EXT_CMD_RESET_CYCLE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_RESET_CYCLE;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_EXIT_PROGRAM_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_EXIT_PROGRAM_MODE_NAME;
					cmdObj.DescriptionLocaleID = 934;	//"Close the program mode"
					cmdObj.InternalValue = EXT_CMD_EXIT_PROGRAM_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_END_CYCLE_PROGRAM;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_MUTE_ALARM_ID:
				{
					cmdObj.Name = EXT_CMD_MUTE_ALARM_NAME;
					cmdObj.DescriptionLocaleID = 935;	//"Mute the alarm relays in the table outputs"
					cmdObj.InternalValue = EXT_CMD_MUTE_ALARM_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_MUTE_ALARM;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_RESET_PARAMETERS_FLAG_ID:
				{
					cmdObj.Name = EXT_CMD_RESET_PARAMETERS_FLAG_NAME;
					cmdObj.DescriptionLocaleID = 936;	//"Loads for restart the parameters from memory"
					cmdObj.InternalValue = EXT_CMD_RESET_PARAMETERS_FLAG_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_RESET_MEMO_PARAM;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				// The fan pair shares code 12, with press for on and release for off, the same
				// pattern as the pairs above.
				case EXT_CMD_FAN_ON_ID:
				{
					cmdObj.Name = EXT_CMD_FAN_ON_NAME;
					cmdObj.DescriptionLocaleID = 972;	//"Switch on the fan""
					cmdObj.InternalValue = EXT_CMD_FAN_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FAN;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_FAN_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_FAN_OFF_NAME;
					cmdObj.DescriptionLocaleID = 973;	//"Switch off the fan""
					cmdObj.InternalValue = EXT_CMD_FAN_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FAN;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				// The customizable command exists in two forms: a simple pulse on code 13 in this
				// case, and a press/release pair on code 14 in the next two cases. The three have
				// distinct IDs, 19, 20 and 21.
				case EXT_CMD_CUSTOMIZABLE_CMD_ID:
				{
					cmdObj.Name = EXT_CMD_CUSTOMIZABLE_CMD_NAME;
					cmdObj.DescriptionLocaleID = 974;	//"Simple customizable command""
					cmdObj.InternalValue = EXT_CMD_CUSTOMIZABLE_CMD_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_CUSTOMIZE_SIMPLE;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_CUSTOMIZABLE_CMD_ON_ID:
				{
					cmdObj.Name = EXT_CMD_CUSTOMIZABLE_CMD_ON_NAME;
					cmdObj.DescriptionLocaleID = 975;	//"Customizable command to switched on""
					cmdObj.InternalValue = EXT_CMD_CUSTOMIZABLE_CMD_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_CUSTOMIZE_ON_OFF;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_CUSTOMIZABLE_CMD_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_CUSTOMIZABLE_CMD_OFF_NAME;
					cmdObj.DescriptionLocaleID = 976;	//"Customizable command to switched off""
					cmdObj.InternalValue = EXT_CMD_CUSTOMIZABLE_CMD_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_CUSTOMIZE_ON_OFF;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				// Both night/day cases share code 15, with press for the on case and release for
				// the off case.
				case EXT_CMD_NIGHT_DAY_FUNCTION_ON_ID:
				{
					cmdObj.Name = EXT_CMD_NIGHT_DAY_FUNCTION_ON_NAME;
					cmdObj.DescriptionLocaleID = 977;	//"Night day function change to Day""
					cmdObj.InternalValue = EXT_CMD_NIGHT_DAY_FUNCTION_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_NIGHT_AND_DAY;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_NIGHT_DAY_FUNCTION_OFF_ID:
				{
					cmdObj.Name = EXT_CMD_NIGHT_DAY_FUNCTION_OFF_NAME;
					cmdObj.DescriptionLocaleID = 978;	//"Night day function change to Night""
					cmdObj.InternalValue = EXT_CMD_NIGHT_DAY_FUNCTION_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_NIGHT_AND_DAY;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				// Standby, heat and cool are three separate pulse commands on codes 16, 17 and 18,
				// rather than one code switched by mode.
				case EXT_CMD_STANDBY_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_STANDBY_MODE_NAME;
					cmdObj.DescriptionLocaleID = 981;	//"Stand by mode""
					cmdObj.InternalValue = EXT_CMD_STANDBY_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_STANDBY;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_HEAT_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_HEAT_MODE_NAME;
					cmdObj.DescriptionLocaleID = 979;	//"Heat mode""
					cmdObj.InternalValue = EXT_CMD_HEAT_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_HEAT;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_COOL_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_COOL_MODE_NAME;
					cmdObj.DescriptionLocaleID = 980;	//"Cool mode""
					cmdObj.InternalValue = EXT_CMD_COOL_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_COOL;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				// IDs 29 to 36 each have their own code, always the ID minus 8: 29 maps to 21 and
				// 36 to 28. All of them pulse.
				case EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1148;	//"Energy saving function in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ENERGY_SAVING_FUNCTION_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ENERGY_SAVING_FUNCTION;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1149;	//"Economy function of suction section 1 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ECONOMY_FUNCTION_SUCTION_1_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1150;	//"Economy function of suction section 2 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ECONOMY_FUNCTION_SUCTION_2_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ECONOMY_FUNCTION_SUCTION_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1151;	//"Economy function of discharge section in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ECONOMY_FUNCTION_DISCHARGE_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ECONOMY_FUNCTION_DISCHARGE;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ON_OFF_AUX_1_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ON_OFF_AUX_1_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1152;	//"On/off Aux 1 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ON_OFF_AUX_1_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ON_OFF_AUX_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ON_OFF_AUX_2_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ON_OFF_AUX_2_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1153;	//"On/off Aux 2 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ON_OFF_AUX_2_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ON_OFF_AUX_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ON_OFF_AUX_3_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ON_OFF_AUX_3_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1154;	//"On/off Aux 3 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ON_OFF_AUX_3_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ON_OFF_AUX_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
				case EXT_CMD_ON_OFF_AUX_4_MODE_ID:
				{
					cmdObj.Name = EXT_CMD_ON_OFF_AUX_4_MODE_NAME;
					cmdObj.DescriptionLocaleID = 1155;	//"On/off Aux 4 in TLV mode""
					cmdObj.InternalValue = EXT_CMD_ON_OFF_AUX_4_MODE_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_ON_OFF_AUX_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
					break;
				}
                // These four one-shot commands use codes 38, 39, 51 and 55. Unlike the block
                // above, no fixed offset links the code to the ID.
                case EXT_CMD_MANUAL_ALARMS_REARM_MODE_ID:
                {
                    cmdObj.Name = EXT_CMD_MANUAL_ALARMS_REARM_MODE_NAME;
                    cmdObj.DescriptionLocaleID = 1325; // "Alarms manual rearm""
                    cmdObj.InternalValue = EXT_CMD_MANUAL_ALARMS_REARM_MODE_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_MANUAL_ALARMS_REARM;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
                    break;
                }
                case EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_ID:
                {
                    cmdObj.Name = EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_NAME;
                    cmdObj.DescriptionLocaleID = 1326; // "Remote on/off toggle""
                    cmdObj.InternalValue = EXT_CMD_REMOTE_ONOFF_TOGGLE_MODE_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_REMOTE_ONOFF_TOGGLE;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
                    break;
                }
                case EXT_CMD_RESET_ALARM_HISTORY_MODE_ID:
                {
                    cmdObj.Name = EXT_CMD_RESET_ALARM_HISTORY_MODE_NAME;
                    cmdObj.DescriptionLocaleID = 1346; // "Reset alarm history""
                    cmdObj.InternalValue = EXT_CMD_RESET_ALARM_HISTORY_MODE_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_RESET_ALARM_HISTORY;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
                    break;
                }
                case EXT_CMD_DEEP_COOLING_MODE_ID:
                {
                    cmdObj.Name = EXT_CMD_DEEP_COOLING_MODE_NAME;
                    cmdObj.DescriptionLocaleID = 1502; // "Deep cooling""
                    cmdObj.InternalValue = EXT_CMD_DEEP_COOLING_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_DEEP_COOLING;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PULSE;
                    break;
                }
                //added on 3/4/07
                case EXT_CMD_ENABLE_ENERGY_SAVING_ID:
                {
                    // Enable and disable energy saving share code 56: enable presses and disable
                    // releases.
                    cmdObj.Name = EXT_CMD_ENABLE_ENERGY_SAVING_NAME;
                    cmdObj.DescriptionLocaleID = 1528; //"Enable energy saving mode"
                    cmdObj.InternalValue = EXT_CMD_ENABLE_ENERGY_SAVING_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00118_ENERGY_SAVING;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
                    break;
                }
                case EXT_CMD_DISABLE_ENERGY_SAVING_ID:
                {
                    cmdObj.Name = EXT_CMD_DISABLE_ENERGY_SAVING_NAME;
                    cmdObj.DescriptionLocaleID = 1529;
                    cmdObj.InternalValue = EXT_CMD_DISABLE_ENERGY_SAVING_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00118_ENERGY_SAVING;
                    cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
                    break;
                }
                case EXT_CMD_ENABLE_VALVE_CONTROL_ON_ID:
                {
                    // Valve control on and off use press and release like a pair, yet each has its
                    // own code: 43 for on and 44 for off.
                    cmdObj.Name = EXT_CMD_ENABLE_VALVE_CONTROL_ON_NAME;
                    cmdObj.DescriptionLocaleID = 1338; //"Enable incoming fluid control"
                    cmdObj.InternalValue = EXT_CMD_ENABLE_VALVE_CONTROL_ON_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00107_ENABLE_VALVE_ON;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
                    break;
                }
                case EXT_CMD_DISABLE_VALVE_CONTROL_OFF_ID:
                {
                    cmdObj.Name = EXT_CMD_DISABLE_VALVE_CONTROL_OFF_NAME;
                    cmdObj.DescriptionLocaleID = 1339; //"Activate/disable the incoming fluid control FNC00108"
                    cmdObj.InternalValue = EXT_CMD_DISABLE_VALVE_CONTROL_OFF_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00108_DISABLE_VALVE_OFF;
                    cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
                    break;
                }
                case EXT_CMD_ECONOMY_MODE_ON_ID:
                {
                    // The economy mode pair shares code 57, with press for on and release for off.
                    cmdObj.Name = EXT_CMD_ECONOMY_MODE_ON_NAME;
                    cmdObj.DescriptionLocaleID = 1530; //"Activate economy mode"
                    cmdObj.InternalValue = EXT_CMD_ECONOMY_MODE_ON_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00013_ECONOMY_MODE;
                    cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
                    break;
                }
                case EXT_CMD_ECONOMY_MODE_OFF_ID:
                {
                    cmdObj.Name = EXT_CMD_ECONOMY_MODE_OFF_NAME;
                    cmdObj.DescriptionLocaleID = 1531; //"Disable economy mode"
                    cmdObj.InternalValue = EXT_CMD_ECONOMY_MODE_OFF_INTERNAL_VALUE;
                    cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00013_ECONOMY_MODE;
                    cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
                    break;
                }
				//Added on 4/10/2009 for better integration with TLV
				case EXT_CMD_FNC00126_NOLINK_OUTPUT_ON:
				{
					// From here to the last selection command, the device code is always the ID
					// minus 3: 62 maps to 59 and 92 maps to 89. Every one of these cases uses
					// release, for on and off alike.
					cmdObj.Name = EXT_CMD_FNC00126_NOLINK_OUTPUT_ON_NAME;
					cmdObj.DescriptionLocaleID = 1544; //"No link output on"
					cmdObj.InternalValue = EXT_CMD_FNC00126_NOLINK_OUTPUT_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00126_NOLINK_OUTPUT_ON;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF:
				{
					cmdObj.Name = EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF_NAME;
					cmdObj.DescriptionLocaleID = 1545; //"No link output off"
					cmdObj.InternalValue = EXT_CMD_FNC00127_NOLINK_OUTPUT_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00127_NOLINK_OUTPUT_OFF;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				// The numbered output commands share one description label per function and set
				// DescriptionIndex to the output or input number, so a single localized text can
				// serve outputs 1 to 6.
				case EXT_CMD_FNC40022_OUTPUT_ON_1:
				{
					// The output on commands use label 1546 and the off commands 1547. Each output
					// number has its own code, so output 1 on is 61 and output 1 off is 62.
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_1_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 1;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_1:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_1_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 1;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40022_OUTPUT_ON_2:
				{
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_2_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 2;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_2:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_2_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 2;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40022_OUTPUT_ON_3:
				{
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_3_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 3;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_3_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_3:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_3_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 3;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_3_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40022_OUTPUT_ON_4:
				{
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_4_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 4;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_4_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_4:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_4_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 4;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_4_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40022_OUTPUT_ON_5:
				{
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_5_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 5;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_5_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_5;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_5:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_5_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 5;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_5_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_5;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40022_OUTPUT_ON_6:
				{
					cmdObj.Name = EXT_CMD_FNC40022_OUTPUT_ON_6_NAME;
					cmdObj.DescriptionLocaleID = 1546;
					cmdObj.DescriptionIndex = 6;
					cmdObj.InternalValue = EXT_CMD_FNC40022_OUTPUT_ON_6_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40022_OUTPUT_ON_6;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40023_OUTPUT_OFF_6:
				{
					cmdObj.Name = EXT_CMD_FNC40023_OUTPUT_OFF_6_NAME;
					cmdObj.DescriptionLocaleID = 1547;
					cmdObj.DescriptionIndex = 6;
					cmdObj.InternalValue = EXT_CMD_FNC40023_OUTPUT_OFF_6_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40023_OUTPUT_OFF_6;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1:
				{
					// Alarm silencing for outputs 1 to 6 uses codes 73 to 78, each a separate
					// command. Label 1548 is shared, and DescriptionIndex carries the output
					// number.
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 1"
					cmdObj.DescriptionIndex = 1;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2:
				{
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 2"
					cmdObj.DescriptionIndex = 2;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3:
				{
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 3"
					cmdObj.DescriptionIndex = 3;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_3_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4:
				{
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 4"
					cmdObj.DescriptionIndex = 4;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_4_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5:
				{
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 5"
					cmdObj.DescriptionIndex = 5;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_5_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_5;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6:
				{
					cmdObj.Name = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6_NAME;
					cmdObj.DescriptionLocaleID = 1548; //"Alarm silencing on output 6"
					cmdObj.DescriptionIndex = 6;
					cmdObj.InternalValue = EXT_CMD_FNC40051_ALARM_SILENCING_ON_OUPUT_6_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40051_ALARM_SILENCING_ON_OUPUT_6;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1:
				{
					// Alarm reset covers inputs 1 to 7 on codes 79 to 85, with label 1549 and
					// DescriptionIndex 1 to 7. This is the only family that reaches index 7.
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 1"
					cmdObj.DescriptionIndex = 1;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 2"
					cmdObj.DescriptionIndex = 2;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 3"
					cmdObj.DescriptionIndex = 3;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_3_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 4"
					cmdObj.DescriptionIndex = 4;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_4_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 5"
					cmdObj.DescriptionIndex = 5;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_5_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_5;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 6"
					cmdObj.DescriptionIndex = 6;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_6_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_6;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7:
				{
					cmdObj.Name = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7_NAME;
					cmdObj.DescriptionLocaleID = 1549; //"Reset alarm on input 7"
					cmdObj.DescriptionIndex = 7;
					cmdObj.InternalValue = EXT_CMD_FNC40052_RESET_ALARM_ON_INPUT_7_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40052_RESET_ALARM_ON_INPUT_7;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1:
				{
					// Functioning mode selection 1 to 4 uses codes 86 to 89 with label 1550 and
					// DescriptionIndex 1 to 4. It ends the run where the code is the ID minus 3.
					cmdObj.Name = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1_NAME;
					cmdObj.DescriptionLocaleID = 1550; //"Selection control for functioning mode 1"
					cmdObj.DescriptionIndex = 1;
					cmdObj.InternalValue = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2:
				{
					cmdObj.Name = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2_NAME;
					cmdObj.DescriptionLocaleID = 1550; //"Selection control for functioning mode 2"
					cmdObj.DescriptionIndex = 2;
					cmdObj.InternalValue = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3:
				{
					cmdObj.Name = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3_NAME;
					cmdObj.DescriptionLocaleID = 1550; //"Selection control for functioning mode 3"
					cmdObj.DescriptionIndex = 3;
					cmdObj.InternalValue = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4:
				{
					cmdObj.Name = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4_NAME;
					cmdObj.DescriptionLocaleID = 1550; //"Selection control for functioning mode 4"
					cmdObj.DescriptionIndex = 4;
					cmdObj.InternalValue = EXT_CMD_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC00109_DEFROST_STATUS_ON:
				{
					// The defrost status and alarm status pairs leave the indexed pattern. They
					// set no DescriptionIndex, they use press for on and release for off, and each
					// of the four has its own code, 46 to 49. Cases that set no DescriptionIndex
					// leave it as the constructor set it.
					cmdObj.Name = EXT_CMD_DEFROST_STATUS_ON_NAME;
					cmdObj.DescriptionLocaleID = 1341;
					cmdObj.InternalValue = EXT_CMD_FNC00109_DEFROST_STATUS_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00109_DEFROST_STATUS_ON;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_FNC00110_DEFROST_STATUS_OFF:
				{
					cmdObj.Name = EXT_CMD_DEFROST_STATUS_OFF_NAME;
					cmdObj.DescriptionLocaleID = 1342;
					cmdObj.InternalValue = EXT_CMD_FNC00110_DEFROST_STATUS_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00110_DEFROST_STATUS_OFF;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case EXT_CMD_FNC00111_ALARM_STATUS_ON:
				{
					cmdObj.Name = EXT_CMD_ALARM_STATUS_ON_NAME;
					cmdObj.DescriptionLocaleID = 1343;
					cmdObj.InternalValue = EXT_CMD_FNC00111_ALARM_STATUS_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00111_ALARM_STATUS_ON;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case EXT_CMD_FNC00112_ALARM_STATUS_OFF:
				{
					cmdObj.Name = EXT_CMD_ALARM_STATUS_OFF_NAME;
					cmdObj.DescriptionLocaleID = 1344;
					cmdObj.InternalValue = EXT_CMD_FNC00112_ALARM_STATUS_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_COMMAND_EXT_FNC00112_ALARM_STATUS_OFF;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				default:
				{
					// The default marks the object with an empty name and -1 values. The check
					// below then discards it, so callers never see these -1 values; they get null
					// instead.
					cmdObj.Name = string.Empty;
					cmdObj.DescriptionLocaleID = -1;
					cmdObj.InternalValue = -1;
					cmdObj.CommandValue = -1;
					cmdObj.CommandMode = -1;
					break;
				}
			}

			// The default case leaves the name empty, and that empty name is what turns an unknown
			// ID into a null result.
			if (cmdObj.Name.Length > 0)
			{
				extCommand = cmdObj;
			}
			return extCommand;
		}

		/// <summary>
		/// Builds the network command for an ID, or returns null when it is not one of IDs 0 to 7.
		/// Power, light and keyboard each pair a press and a release on one device command; defrost
		/// and clock synchronization only press.
		/// </summary>
		public ISchedulerCommand GetSchedulerNetworkCommand(int commandID)
		{
			// Uses the same scheme as the extended getter. The object is built with type Network
			// and the requested ID, filled in by the switch, and returned only when its name is
			// not empty.
			ISchedulerCommand netCommand = null;
			SchedulerCommand cmdObj = new SchedulerCommand(SchedulerCommandType.Network, commandID);
			switch (commandID)
			{
				case NET_CMD_POWER_ON_ID:
				{
					// Power on and off share code 1, with press for on and release for off. Their
					// labels are 544 and 545.
					cmdObj.Name = NET_CMD_POWER_ON_NAME;
					cmdObj.DescriptionLocaleID = 544;
					cmdObj.InternalValue = NET_CMD_POWER_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_POWER;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case NET_CMD_POWER_OFF_ID:
				{
					cmdObj.Name = NET_CMD_POWER_OFF_NAME;
					cmdObj.DescriptionLocaleID = 545;
					cmdObj.InternalValue = NET_CMD_POWER_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_POWER;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case NET_CMD_LIGHT_ON_ID:
				{
					// Light on and off share code 2, following the same press/release pattern as
					// power.
					cmdObj.Name = NET_CMD_LIGHT_ON_NAME;
					cmdObj.DescriptionLocaleID = 546;
					cmdObj.InternalValue = NET_CMD_LIGHT_ON_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_LIGHT;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case NET_CMD_LIGHT_OFF_ID:
				{
					cmdObj.Name = NET_CMD_LIGHT_OFF_NAME;
					cmdObj.DescriptionLocaleID = 547;
					cmdObj.InternalValue = NET_CMD_LIGHT_OFF_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_LIGHT;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case NET_CMD_DEFROST_ID:
				{
					// Defrost has no off partner. It presses code 3 and is the only network
					// command on that code.
					cmdObj.Name = NET_CMD_DEFROST_NAME;
					cmdObj.DescriptionLocaleID = 548;
					cmdObj.InternalValue = NET_CMD_DEFROST_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_DEFROST;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				// Lock presses and unlock releases the same keyboard command, so these two modes
				// must stay paired when either changes.
				case NET_CMD_KEYBOARD_LOCK_ID:
				{
					cmdObj.Name = NET_CMD_KEYBOARD_LOCK_NAME;
					cmdObj.DescriptionLocaleID = 550;
					cmdObj.InternalValue = NET_CMD_KEYBOARD_LOCK_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_KEYBOARD;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				case NET_CMD_KEYBOARD_UNLOCK_ID:
				{
					cmdObj.Name = NET_CMD_KEYBOARD_UNLOCK_NAME;
					cmdObj.DescriptionLocaleID = 549;
					cmdObj.InternalValue = NET_CMD_KEYBOARD_UNLOCK_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_KEYBOARD;
					cmdObj.CommandMode = COMMAND_DIGITAL_RELEASE;
					break;
				}
				case NET_CMD_CLOCK_SYNCRO_ID:
				{
					// ClockSynchro, ID 7, presses code 4. It is the command an InternalType of
					// 10701 decodes to, as shown in completeSchedulerTask.
					cmdObj.Name = NET_CMD_CLOCK_SYNCRO_NAME;
					cmdObj.DescriptionLocaleID = 551;
					cmdObj.InternalValue = NET_CMD_CLOCK_SYNCRO_INTERNAL_VALUE;
					cmdObj.CommandValue = DAM_NETWORK_COMMAND_DATETIME;
					cmdObj.CommandMode = COMMAND_DIGITAL_PRESS;
					break;
				}
				default:
				{
					// An ID outside 0 to 7 lands here. The object gets an empty name, so the
					// getter returns null rather than a command with -1 values.
					cmdObj.Name = string.Empty;
					cmdObj.DescriptionLocaleID = -1;
					cmdObj.InternalValue = -1;
					cmdObj.CommandValue = -1;
					cmdObj.CommandMode = -1;
					break;
				}
			}

			// As with extended commands, an unknown ID falls to the empty name and returns null.
			if (cmdObj.Name.Length > 0)
			{
				netCommand = cmdObj;
			}
			return netCommand;
		}

		/// <summary>
		/// Maps an action type ID from 0 to 4 to its name, description label, class and base
		/// internal value, and returns null for any other ID. The base value is the number that
		/// completeSchedulerTask compares internal types against.
		/// </summary>
		public ISchedulerActionType GetSchedulerActionType(short actionTypeID)
		{
			// Built like the command getters: the object receives the ID in its constructor, the
			// switch fills it in, and an empty name in the default case turns the result into
			// null.
			ISchedulerActionType actionTypeObj = null;
			SchedulerActionType actionType = new SchedulerActionType(actionTypeID);
			switch (actionTypeID)
			{
				case PRINT_ACTION_TYPE_ID:
				{
					// Print has base 0, which is why completeSchedulerTask treats every internal
					// type below 1000 as print.
					actionType.Name = PRINT_ACTION_TYPE_NAME;
					actionType.DescriptionLocaleID = 901;
					actionType.Class = SchedulerActionTypeClass.Print;
					actionType.InternalValue = PRINT_ACTION_TYPE_INTERNAL_VALUE;
					break;
				}
				case EXPORT_EXCEL_ACTION_TYPE_ID:
				{
					actionType.Name = EXPORT_EXCEL_ACTION_TYPE_NAME;
					actionType.DescriptionLocaleID = 902;
					actionType.Class = SchedulerActionTypeClass.ExportExcel;
					actionType.InternalValue = EXPORT_EXCEL_ACTION_TYPE_INTERNAL_VALUE;
					break;
				}
				case EXPORT_TEXT_ACTION_TYPE_ID:
				{
					actionType.Name = EXPORT_TEXT_ACTION_TYPE_NAME;
					actionType.DescriptionLocaleID = 903;
					actionType.Class = SchedulerActionTypeClass.ExportText;
					actionType.InternalValue = EXPORT_TEXT_ACTION_TYPE_INTERNAL_VALUE;
					break;
				}
				case NETWORK_COMMAND_ACTION_TYPE_ID:
				{
					// The network base, 10000, and the extended base, 20000, below it are the
					// lower bounds that completeSchedulerTask tests for command tasks, and they
					// select the command table in GetSchedulerCommand.
					actionType.Name = NETWORK_COMMAND_ACTION_TYPE_NAME;
					actionType.DescriptionLocaleID = 301;
					actionType.Class = SchedulerActionTypeClass.NetworkCommand;
					actionType.InternalValue = NETWORK_COMMAND_ACTION_TYPE_INTERNAL_VALUE;
					break;
				}
				case EXTENDED_COMMAND_ACTION_TYPE_ID:
				{
					actionType.Name = EXTENDED_COMMAND_ACTION_TYPE_NAME;
					actionType.DescriptionLocaleID = 919;
					actionType.Class = SchedulerActionTypeClass.ExtendedCommand;
					actionType.InternalValue = EXTENDED_COMMAND_ACTION_TYPE_INTERNAL_VALUE;
					break;
				}
				default:
				{
					// An unknown ID also gets class Undefined and value -1, but the name check
					// below discards the object, so callers see null.
					actionType.Name = string.Empty;
					actionType.DescriptionLocaleID = -1;
					actionType.Class = SchedulerActionTypeClass.Undefined;
					actionType.InternalValue = -1;
					break;
				}
			}

			// The match is checked by name rather than by class, which is the same test the two
			// command getters use.
			if (actionType.Name.Length > 0)
			{
				actionTypeObj = actionType;
			}

			return actionTypeObj;
		}

		/// <summary>
		/// Dispatches to the network or extended table. Any other command type throws
		/// ArgumentOutOfRangeException rather than returning null.
		/// </summary>
		public ISchedulerCommand GetSchedulerCommand(SchedulerCommandType cmdType, int commandID)
		{
			// completeSchedulerTask passes only Network or Extended here, chosen from the action
			// type, so the throwing branch is not reached from that path. An unknown ID under a
			// valid type returns null instead of throwing.
			if (cmdType == SchedulerCommandType.Extended)
			{
				return GetSchedulerExtendedCommand(commandID);
			}
			else if (cmdType == SchedulerCommandType.Network)
			{
				return GetSchedulerNetworkCommand(commandID);
			}
			else
			{
				// The exception is created without a parameter name or message.
				throw new ArgumentOutOfRangeException();
			}
		}
	}
}
