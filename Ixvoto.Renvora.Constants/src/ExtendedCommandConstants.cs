/*
 * Codes for the commands outside the simple set, each a command number and a state joined by a
 * dash. The values overlap those of CommandConstants, so "0-1" is SOFT_START_ON_CODE here and
 * LOCK_KEYBOARD_CODE there, and a code names a command only together with the class it came from.
 * No two constants in this class share a value. As const fields, their values are compiled into
 * every caller, so changing one needs callers rebuilt.
 */
using System.Collections.Generic;

namespace Ixvoto.Renvora.Constants
{
    // List of durable commands codes
    public static class ExtendedCommandConstants
    {
        /// <summary>
        /// Two ways of encoding on and off appear below: some commands keep one number and switch
        /// the state digit, as 0-1 and 0-0 here, while others give on and off separate numbers that
        /// both end in 1, such as 43-1 and 44-1.
        /// </summary>
        public const string SOFT_START_ON_CODE = "0-1";                            
        public const string SOFT_START_OFF_CODE = "0-0";
        public const string RED_SETPOINT_ON_CODE = "1-1";                            
        public const string RED_SETPOINT_OFF_CODE = "1-0";
        public const string AUX_ON_CODE = "2-1";                            
        public const string AUX_OFF_CODE = "2-0";                                    
        public const string CONT_CYCLE_ON_CODE = "3-1";                            
        public const string CONT_CYCLE_OFF_CODE = "3-0";                                    
        public const string AUTOTUNING_ON_CODE = "4-1";                            
        public const string AUTOTUNING_OFF_CODE = "4-0";                            
        public const string START_CONTINUE_CYCLE_ON_CODE = "5-1";                                    
        public const string START_CONTINUE_CYCLE_ON2_CODE = "6-1";                                    
        public const string STOP_CYCLE_CODE = "7-1";                                    
        public const string RESET_CYCLE_CODE = "8-1";                                   
        public const string EXIT_PROGRAM_MODE_CODE = "9-1";
        public const string MUTE_ALARM_CODE = "10-1";                            
        public const string RESET_PARAMETERS_FLAG_CODE = "11-1";                            
        public const string FAN_ON_CODE = "12-1";
        public const string FAN_OFF_CODE = "12-0";
        public const string CUSTOMIZABLE_COMMAND_CODE = "13-1";
        public const string CUSTOMIZABLE_COMMAND_ON_CODE = "14-1";
        public const string CUSTOMIZABLE_COMMAND_OFF_CODE = "14-0";
        public const string NIGHT_DAY_FUNCTION_ON_CODE = "15-1";
        public const string NIGHT_DAY_FUNCTION_OFF_CODE = "15-0";
        /// <summary>
        /// Standby, heat and cool each get their own number, 16, 17 and 18, rather than one number
        /// with varied states, and 19 has no constant here.
        /// </summary>
        public const string STANDBY_MODE_CODE = "16-1";
        public const string HEAT_MODE_CODE = "17-0";
        public const string COOL_MODE_CODE = "18-1";
        public const string HEATING_COOLING_CODE = "20-1";

        // new extended commands codes -- configuration made on the instrument setup, not in the Renvora Commands Designer
        public const string ENABLE_DISABLE_ENERGY_SAVING_CODE = "21-1";
        /// <summary>
        /// From 21 to 42 every code ends in state 1, even those named ENABLE_DISABLE or ON_OFF,
        /// which have no separate 0 code; numbers 29 to 37 have no constants.
        /// </summary>
        public const string ENABLE_DISABLE_ECONOMY_SUCTION_SECTION_1_CODE = "22-1";
        public const string ENABLE_DISABLE_ECONOMY_SUCTION_SECTION_2_CODE = "23-1";
        public const string ENABLE_DISABLE_ECONOMY_DELIVERY_SECTION_CODE = "24-1";
        public const string AUXILIARY_OUTPUT_ON_OFF_1_CODE = "25-1";
        public const string ON_OFF_AUX_2_CODE = "26-1";
        public const string ON_OFF_AUX_3_CODE = "27-1";
        public const string ON_OFF_AUX_4_CODE = "28-1";
        public const string ALARM_MANUAL_RESET_CODE = "38-1";
        public const string REMOTE_ON_OFF_CODE = "39-1";
        public const string ENABLE_SEQUENCE_PROGRAM_CODE = "40-1";
        public const string DISABLE_SEQUENCE_PROGRAM_CODE = "41-1";
        public const string PUMP_DOWN_CODE = "42-1";

        // new extended commands codes
        public const string EW_FNC00107_ENABLE_VALVE_ON_CODE = "43-1";
        public const string EW_FNC00108_ENABLE_VALVE_OFF_CODE = "44-1";
        public const string EW_COMMAND_EXT_OFF_MAINTENANCE_CODE = "45-1";
        public const string EW_FNC00109_DEFROST_STATUS_ON_CODE = "46-1";
        public const string EW_FNC00110_DEFROST_STATUS_OFF_CODE = "47-1";
        public const string EW_FNC00111_ALARM_STATUS_ON_CODE = "48-1";
        public const string EW_FNC00112_ALARM_STATUS_OFF_CODE = "49-1";
        public const string EW_FNC00115_DEVICE_RESET_CODE = "50-1";
        public const string EW_FNC00057_RESET_ALARM_HISTORY_CODE = "51-1";
        /// <summary>
        /// Frame heater, energy saving, economy and forced offset setpoint use the shared-number
        /// style again, 54, 56, 57 and 58 with states 1 and 0; 52 and 53 have no constants.
        /// </summary>
        public const string EW_COMMAND_EXT_FRAME_HEATER_ON_CODE = "54-1";
        public const string EW_COMMAND_EXT_FRAME_HEATER_OFF_CODE = "54-0";
        public const string EW_COMMAND_EXT_FNC00053_DEEP_COOLING_CODE = "55-1";
        public const string EW_FNC00118_ENABLE_ENERGY_SAVING = "56-1";
        public const string EW_FNC00119_DISABLE_ENERGY_SAVING = "56-0";
        public const string EW_FNC00013_ENABLE_ECONOMY = "57-1";
        public const string EW_FNC00014_DISABLE_ECONOMY = "57-0";
        public const string EW_FNC00120_ENABLE_FORCE_OFFSET_SETPOINT = "58-1";
        public const string EW_FNC00121_DISABLE_FORCE_OFFSET_SETPOINT = "58-0";
        public const string EW_FNC00126_NOLINK_OUTPUT_ON = "59-1";
        public const string EW_FNC00127_NOLINK_OUTPUT_OFF = "60-1";
        /// <summary>
        /// Six numbered outputs each take two consecutive numbers, on then off, so output n uses 59
        /// + 2n for on and 60 + 2n for off: output 1 is 61-1 and 62-1, output 6 is 71-1 and 72-1.
        /// </summary>
        public const string EW_FNC40022_OUTPUT_ON_1 = "61-1";
        public const string EW_FNC40023_OUTPUT_OFF_1 = "62-1";
        public const string EW_FNC40022_OUTPUT_ON_2 = "63-1";
        public const string EW_FNC40023_OUTPUT_OFF_2 = "64-1";
        public const string EW_FNC40022_OUTPUT_ON_3 = "65-1";
        public const string EW_FNC40023_OUTPUT_OFF_3 = "66-1";
        public const string EW_FNC40022_OUTPUT_ON_4 = "67-1";
        public const string EW_FNC40023_OUTPUT_OFF_4 = "68-1";
        public const string EW_FNC40022_OUTPUT_ON_5 = "69-1";
        public const string EW_FNC40023_OUTPUT_OFF_5 = "70-1";
        public const string EW_FNC40022_OUTPUT_ON_6 = "71-1";
        public const string EW_FNC40023_OUTPUT_OFF_6 = "72-1";

        /// <summary>
        /// Alarm silencing on outputs 1 to 6 takes number 72 + n, so output 1 is 73-1 and output 6
        /// is 78-1.
        /// </summary>
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_1 = "73-1";
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_2 = "74-1";
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_3 = "75-1";
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_4 = "76-1";
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_5 = "77-1";
        public const string EW_FNC40051_ALARM_SILENCING_ON_OUPUT_6 = "78-1";

        /// <summary>
        /// Alarm reset covers seven inputs, one more than the outputs above, at number 78 + n:
        /// input 1 is 79-1 and input 7 is 85-1.
        /// </summary>
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_1 = "79-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_2 = "80-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_3 = "81-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_4 = "82-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_5 = "83-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_6 = "84-1";
        public const string EW_FNC40052_RESET_ALARM_ON_INPUT_7 = "85-1";

        /// <summary>
        /// The four functioning-mode selections follow at 85 + n and end at 89-1, the highest
        /// number in this class.
        /// </summary>
        public const string EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1 = "86-1";
        public const string EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_2 = "87-1";
        public const string EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_3 = "88-1";
        public const string EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_4 = "89-1";

    }
}
