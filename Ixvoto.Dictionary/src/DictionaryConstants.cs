/*
 * Holds one static class of named short identifiers for localized texts, so callers can pick a
 * label without writing its number. The identifiers fall into suffix groups that reuse the same
 * numbers, plus a few unsuffixed names and a block above 30000, so a value means something only
 * together with the table it is read from. Most callers use a constant directly and get its value
 * at compile time. Callers that hold only a name as a string go through GetConstantByString, which
 * finds the field by reflection and returns 0 for an unknown name. No state is kept, and nothing
 * has to be called first.
 */
namespace Ixvoto.Dictionary {
    using System;
    using System.Collections.Generic;
    using Ixvoto.Common;
    using Ixvoto.Trace;
    
    /// <summary>
    /// Numeric identifiers of localized texts, grouped by the screen or category in the heading
    /// comments. Values repeat across the suffix groups (_0, _1, _2, _3, _10, _11, _12), so a
    /// number names a text only together with its group: CANCEL_0, USER_NAME_1 and OK_10 all equal
    /// 1. These are const fields, so callers compile the values into their own code. Changing a
    /// value has no effect on a caller until that caller is rebuilt.
    /// </summary>
    public static class DictionaryConstants {
        /// <summary>
        /// The module the web pages read their numbered labels from.
        /// </summary>
        public const int LogicalName = ModuleIdConstants.WebPresentation;

        // General\Buttons
        public const short CANCEL_0 = 1;
        /// <summary>
        /// Values in the _0 group are all distinct: 1 to 5, 10 to 30, the scattered values from 34
        /// to 99, and 200 to 226. A new _0 entry has to avoid all of these.
        /// </summary>
        public const short OK_0 = 2;
        /// <summary>
        /// BACK also names a _10 button, BACK_10 = 19, which is a different text. Choosing a
        /// constant by its word alone, without the suffix, can fetch the wrong label.
        /// </summary>
        public const short BACK_0 = 3;
        /// <summary>
        /// SAVE_0 = 4 is a different text from SAVE_10 = 16 and from SAVE_THIS_INFO_0 = 200. Only
        /// the full name, suffix included, selects one of them.
        /// </summary>
        public const short SAVE_0 = 4;
        /// <summary>
        /// PRINT_0 = 5 closes the _0 buttons. No _0 constant uses 6 to 9, so the calendar texts
        /// begin after a gap at 10. PRINT_1 = 901 is the same word in the _1 group, with an
        /// unrelated number.
        /// </summary>
        public const short PRINT_0 = 5;

        // General\Calendar
        public const short FROM_0 = 10;
        /// <summary>
        /// FROM_0 and TO_0 are adjacent at 10 and 11. FROM_TO_10 = 278 and TO_1 = 297 are separate
        /// texts in other groups, and their numbers have no relation to these two.
        /// </summary>
        public const short TO_0 = 11;
        /// <summary>
        /// The seven weekdays take consecutive values starting with Sunday, which is also the order
        /// of System.DayOfWeek (Sunday = 0). For example, SUNDAY_0 + 3 = 12 + 3 = 15 = WEDNESDAY_0.
        /// Inserting or reordering entries here would break that arithmetic.
        /// </summary>
        public const short SUNDAY_0 = 12;
        /// <summary>
        /// DayOfWeek.Monday has the value 1, so SUNDAY_0 + 1 = 12 + 1 = 13 lands on this constant.
        /// </summary>
        public const short MONDAY_0 = 13;
        public const short TUESDAY_0 = 14;
        public const short WEDNESDAY_0 = 15;
        public const short THURSDAY_0 = 16;
        public const short FRIDAY_0 = 17;
        /// <summary>
        /// Saturday is DayOfWeek 6, which gives 12 + 6 = 18. The month run starts right after, at
        /// 19. An offset of 7 or more from SUNDAY_0 therefore reads a month name instead of
        /// failing: 12 + 7 = 19 = JAN_0.
        /// </summary>
        public const short SATURDAY_0 = 18;
        /// <summary>
        /// The twelve months take consecutive values 19 to 30, so month n (1 to 12) is JAN_0 + n -
        /// 1. For March, 19 + 3 - 1 = 21 = MAR_0. The run must stay unbroken for that to hold.
        /// </summary>
        public const short JAN_0 = 19;
        /// <summary>
        /// DateTime.Month is 2 for February, so JAN_0 + 2 - 1 = 20 lands here.
        /// </summary>
        public const short FEB_0 = 20;
        public const short MAR_0 = 21;
        public const short APR_0 = 22;
        public const short MAY_0 = 23;
        public const short JUN_0 = 24;
        public const short JUL_0 = 25;
        public const short AUG_0 = 26;
        public const short SEP_0 = 27;
        public const short OCT_0 = 28;
        public const short NOV_0 = 29;
        /// <summary>
        /// DEC_0 = 30 ends the month run at 19 + 12 - 1. A month value of 13 would give 31, which
        /// no _0 constant uses, because the next _0 value is EDIT_0 = 34.
        /// </summary>
        public const short DEC_0 = 30;

        // General\Miscellaneous
        public const short EDIT_0 = 34;
        /// <summary>
        /// The values in this list are not contiguous. 200 to 226 form an unbroken run, but the
        /// numbers below 100 are scattered, so a gap here is not necessarily free in the source the
        /// texts come from.
        /// </summary>
        public const short CONFIRM_CHANGES_0 = 53;
        /// <summary>
        /// FROM_DA_0 = 56 is a text of its own and shares only part of its name with FROM_0 = 10.
        /// GetConstantByString tells the two apart only by the exact name.
        /// </summary>
        public const short FROM_DA_0 = 56;
        public const short RECIPIENT_0 = 60;
        public const short TIME_INTERVAL_0 = 71;
        /// <summary>
        /// TIME_INTERVAL_0 and TIME_INTERVALS_0 take the adjacent values 71 and 72. No _0 constant
        /// uses 73 to 75, so REMOVE_0 follows after a gap.
        /// </summary>
        public const short TIME_INTERVALS_0 = 72;
        public const short REMOVE_0 = 76;
        /// <summary>
        /// REMOVE_0 = 76 and ADD_0 = 77 are the _0 forms. ADD_1 = 65, DELETE_1 = 66 and REMOVE_10 =
        /// 212 use the same or similar words in other groups, with different numbers.
        /// </summary>
        public const short ADD_0 = 77;
        public const short PRINTER_0 = 78;
        public const short ACTIVE_0 = 79;
        /// <summary>
        /// The opposite states sit in adjacent pairs: ACTIVE_0 and INACTIVE_0 at 79 and 80, ON_0
        /// and OFF_0 at 81 and 82, START_0 and END_0 at 83 and 84. In each pair the second value is
        /// the first plus one.
        /// </summary>
        public const short INACTIVE_0 = 80;
        public const short ON_0 = 81;
        public const short OFF_0 = 82;
        public const short START_0 = 83;
        public const short END_0 = 84;
        public const short HELP_0 = 88;
        public const short SIZE_0 = 91;
        public const short TYPE_0 = 93;
        /// <summary>
        /// This name carries the _1 suffix although it is declared among the _0 miscellaneous
        /// texts, so GetConstantByString finds it only as "CONFIRM_DELETION_1". No other constant
        /// in this class uses its value 99.
        /// </summary>
        public const short CONFIRM_DELETION_1 = 99;
        /// <summary>
        /// SAVE_THIS_INFO_0 = 200 opens the upper part of the _0 list. No _0 constant takes a value
        /// from 100 to 199.
        /// </summary>
        public const short SAVE_THIS_INFO_0 = 200;
        public const short HOME_PAGE_0 = 201;
        public const short ALWAYS_0 = 202;
        public const short HOUR_0 = 203;
        public const short NEXT_0 = 204;
        public const short YEAR_0 = 205;
        public const short MONTH_0 = 206;
        /// <summary>
        /// GENERAL_0 = 207 has the same number as GENERAL_1 = 207, and CURRENT_0 = 208 shares its
        /// number with MAIN_GRID_1. Equal numbers here say nothing about equal texts; only the
        /// group decides which text is meant.
        /// </summary>
        public const short GENERAL_0 = 207;
        public const short CURRENT_0 = 208;
        public const short VERIFY_THE_SELECTED_TIME_INTERVAL_0 = 209;
        public const short SENT_0 = 210;
        /// <summary>
        /// No _0 constant uses 211, so the values jump from SENT_0 = 210 to NOLINK_0 = 212.
        /// </summary>
        public const short NOLINK_0 = 212;
        public const short INFORMATION_HAS_BEEN_SUCCESSFULLY_RECORDED_0 = 213;
        public const short DEFAULT_0 = 214;
        public const short CHECK_SELECTIONS_0 = 215;
        /// <summary>
        /// RECORDING_FAILED_0 = 216 and INFORMATION_HAS_BEEN_SUCCESSFULLY_RECORDED_0 = 213 are
        /// three apart, with DEFAULT_0 and CHECK_SELECTIONS_0 between them. The failure text is not
        /// the success text plus one.
        /// </summary>
        public const short RECORDING_FAILED_0 = 216;
        /// <summary>
        /// No _0 constant uses 217, so the numbers skip from RECORDING_FAILED_0 = 216 to
        /// PLANT_DATA_0 = 218.
        /// </summary>
        public const short PLANT_DATA_0 = 218;
        public const short COLUMN_0 = 219;
        public const short COLUMNS_0 = 220;
        public const short ARRANGEMENT_0 = 221;
        public const short HOURS_0 = 222;
        public const short DAYS_0 = 223;
        /// <summary>
        /// ALARM_BEGIN_0, ALARM_END_0 and ALARM_CONTEXT_0 take 224 to 226. BEGIN_2 = 50 and END_2 =
        /// 51 in the _2 group are separate texts with their own numbers.
        /// </summary>
        public const short ALARM_BEGIN_0 = 224;
        public const short ALARM_END_0 = 225;
        /// <summary>
        /// ALARM_CONTEXT_0 = 226 is the highest _0 value in this class, so no _0 constant uses any
        /// number above 226.
        /// </summary>
        public const short ALARM_CONTEXT_0 = 226;

        // General\Window Titles
        public const short USER_NAME_1 = 1;
        /// <summary>
        /// The _1 group starts again at 1. USER_NAME_1 = 1 is a different text from CANCEL_0 = 1
        /// and OK_10 = 1, so the value alone does not say which table to read.
        /// </summary>
        public const short PASSWORD_1 = 2;
        /// <summary>
        /// LOGOFF_1 = 4 and LOGIN_1 = 5 are adjacent, with the log-off text first. No _1 constant
        /// takes 3, 6, 10 or 11, so the _1 numbering has small gaps from the start.
        /// </summary>
        public const short LOGOFF_1 = 4;
        public const short LOGIN_1 = 5;
        public const short LAYOUT_1 = 7;
        public const short REAL_TIME_TABLE_1 = 8;
        public const short HISTORICAL_TABLE_1 = 9;
        /// <summary>
        /// The real-time and historical views come in matching pairs with the real-time one first:
        /// tables at 8 and 9, charts at 12 and 13. HISTORICAL_1 = 56 and REAL_TIME_1 = 59 reverse
        /// that order, so no fixed offset maps one kind to the other.
        /// </summary>
        public const short REAL_TIME_CHART_1 = 12;
        public const short HISTORICAL_CHART_1 = 13;
        public const short NETWORK_COMMANDS_1 = 14;
        public const short RVD_1 = 15;
        public const short IDENTIFICATION_1 = 17;
        public const short NETWORK_CONFIGURATION_1 = 19;
        public const short SELECTION_FILTERS_1 = 20;
        public const short SCHEDULER_SETTINGS_1 = 23;
        public const short COMMUNICATION_PORTS_1 = 27;
        public const short PRINTERS_1 = 29;
        public const short DATABASE_1 = 35;
        /// <summary>
        /// PLANT_1 = 45 and USERS_1 = 46 are adjacent. PLANT_SETTINGS_1 = 72 and
        /// PLANT_IDENTIFICATION_1 = 141 lie elsewhere, so related plant texts cannot be reached by
        /// stepping from PLANT_1.
        /// </summary>
        public const short PLANT_1 = 45;
        public const short USERS_1 = 46;
        public const short RECIPIENTS_1 = 49;
        public const short HISTORICAL_1 = 56;
        public const short ALARMS_1 = 57;
        public const short REAL_TIME_1 = 59;
        /// <summary>
        /// ADD_1 = 65 and DELETE_1 = 66 are adjacent with add first. The _0 pair REMOVE_0 and ADD_0
        /// at 76 and 77 runs the other way.
        /// </summary>
        public const short ADD_1 = 65;
        public const short DELETE_1 = 66;
        public const short TOOLS_1 = 71;
        public const short PLANT_SETTINGS_1 = 72;
        public const short GROUP_1 = 86;
        public const short DESIGN_1 = 87;
        public const short PERMISSIONS_1 = 91;
        public const short ENABLED_1 = 102;
        /// <summary>
        /// The values 140 to 146 form an unbroken run, from USER_INTERFACE_LANGUAGE_1 to
        /// ACTIVE_ALARMS_1.
        /// </summary>
        public const short USER_INTERFACE_LANGUAGE_1 = 140;
        public const short PLANT_IDENTIFICATION_1 = 141;
        public const short ANALOG_INPUT_1 = 142;
        public const short DIGITAL_INPUT_1 = 143;
        public const short STATES_1 = 144;
        public const short ALL_ALARMS_1 = 145;
        /// <summary>
        /// ACTIVE_ALARMS_1 = 146 is a different text from ACTIVE_ALARMS_10 = 74. The same name
        /// without its suffix does not pick either one.
        /// </summary>
        public const short ACTIVE_ALARMS_1 = 146;
        public const short NOW_1 = 151;
        public const short NETWORK_CONFIGURATIONS_1 = 155;
        public const short SHOW_NOTIFICATION_DETAILS_1 = 158;
        public const short ENDING_ALARMS_1 = 160;
        public const short QUICK_SELECTION_1 = 162;
        /// <summary>
        /// CONFIRMED_1 = 170, CONFIRMED_10 = 83 and CONFIRMED_ALARMS_1 = 1012 are three separate
        /// constants with unrelated numbers.
        /// </summary>
        public const short CONFIRMED_1 = 170;
        public const short ADDRESS_1 = 176;
        public const short CUSTOM_1 = 177;
        /// <summary>
        /// The four recent periods take consecutive values 178 to 181. The shorter and longer spans
        /// are elsewhere: LAST_YEAR_1 at 727 and LAST_TWO_HOURS_1 to LAST_TWO_DAYS_1 at 996 to
        /// 1002.
        /// </summary>
        public const short LAST_HOUR_1 = 178;
        /// <summary>
        /// Adding a step count to LAST_HOUR_1 walks hour, day, week, month in that order:
        /// LAST_HOUR_1 + 2 = 178 + 2 = 180 = LAST_WEEK_1. An offset of 4 gives 182, which is
        /// HISTORICAL_DATABASE_1 and not a longer span.
        /// </summary>
        public const short LAST_DAY_1 = 179;
        public const short LAST_WEEK_1 = 180;
        public const short LAST_MONTH_1 = 181;
        public const short HISTORICAL_DATABASE_1 = 182;
        /// <summary>
        /// HISTORICAL_DATABASE_1 = 182 and TEMPORARY_DATABASE_1 = 183 are adjacent, with historical
        /// first. HISTORICAL_MUST_BE_MULTIPLE_OF_TEMPORARY_1 = 1259 names the two again, far from
        /// here.
        /// </summary>
        public const short TEMPORARY_DATABASE_1 = 183;
        public const short DETAIL_LEVEL_1 = 188;
        public const short NO_AVAILABLE_DATA_1 = 192;
        public const short DATE_AND_TIME_1 = 193;
        public const short NAME_1 = 196;
        public const short TELEPHONE_NUMBER_1 = 199;
        /// <summary>
        /// GENERAL_1 opens a run of chart and grid settings from 207 to 227. Only 213 and 223 break
        /// it, and no _1 constant uses either number.
        /// </summary>
        public const short GENERAL_1 = 207;
        public const short MAIN_GRID_1 = 208;
        public const short SECONDARY_GRID_1 = 209;
        public const short AXES_1 = 210;
        public const short ENHANCE_1 = 211;
        public const short SHOW_MARKERS_1 = 212;
        public const short BACKGROUND_1 = 214;
        public const short PRINT_HEADER_1 = 215;
        public const short GRID_COLOR_1 = 216;
        public const short X_AXIS_DIV_1 = 217;
        /// <summary>
        /// X_AXIS_DIV_1 = 217 and Y_AXIS_DIV_1 = 218 are adjacent with X first, so the Y text is
        /// the X text plus one.
        /// </summary>
        public const short Y_AXIS_DIV_1 = 218;
        public const short GRID_LINE_WIDTH_1 = 219;
        public const short DISPLAY_1 = 220;
        public const short ENHANCED_BACKGROUND_1 = 221;
        public const short BACK_COLOR_1 = 222;
        public const short UM_1 = 224;
        public const short POSITION_1 = 225;
        /// <summary>
        /// MIN_1 = 226 and MAX_1 = 227 are one of several minimum and maximum pairs in _1. The
        /// others are PARAMETER_REPORT_MIN_1 and PARAMETER_REPORT_MAX_1 at 481 and 482, and
        /// MINIMUM_1 and MAXIMUM_1 at 1515 and 1516. In each pair the minimum comes first.
        /// </summary>
        public const short MIN_1 = 226;
        /// <summary>
        /// MAX_1 = 227 ends the chart settings run. The next _1 value is DIMENSIONS_1 = 240, so 228
        /// to 239 are unused in _1.
        /// </summary>
        public const short MAX_1 = 227;
        public const short DIMENSIONS_1 = 240;
        public const short ORIENTATION_1 = 246;
        public const short ADVANCED_1 = 248;
        public const short CONNECTED_NETWORKS_1 = 254;
        public const short VERSION_1 = 260;
        public const short ALARM_1 = 263;
        public const short COM_1 = 271;
        public const short CONNECTED_CONTROLLERS_1 = 276;
        public const short CURRENT_SELECTION_1 = 277;
        /// <summary>
        /// The plural input texts at 282 and 283 keep the analog-then-digital order. ANALOG_INPUT_1
        /// and DIGITAL_INPUT_1 at 142 and 143 do the same, as do ANALOG_INPUTS_10 and
        /// DIGITAL_INPUTS_10 at 45 and 46.
        /// </summary>
        public const short ANALOG_INPUTS_1 = 282;
        public const short DIGITAL_INPUTS_1 = 283;
        public const short NETWORK_1 = 287;
        public const short PORT_1 = 288;
        public const short INTERFACE_1 = 289;
        public const short TO_1 = 297;
        public const short NETWORK_COMMANDS_SCHEDULER_1 = 301;
        public const short DEVICES_1 = 302;
        public const short SELECT_ALL_1 = 303;
        /// <summary>
        /// SELECT_ALL_1 = 303 and UNSELECT_ALL_1 = 304 are adjacent, select first.
        /// CHECK_ALL_ITEMS_10 and UNCHECK_ALL_ITEMS_10 at 12 and 13 keep the same order in the _10
        /// group.
        /// </summary>
        public const short UNSELECT_ALL_1 = 304;
        public const short EXECUTE_1 = 305;
        public const short COMMANDS_1 = 306;
        public const short MODEL_1 = 307;
        public const short FONT_1 = 315;
        public const short BOLD_1 = 317;
        public const short ITALIC_1 = 318;
        public const short RESOURCE_1 = 327;
        public const short DISPLAY_ORDER_1 = 331;
        public const short COMPRESSOR_1 = 349;
        public const short FAN_1 = 350;
        public const short FOREGROUND_COLOR_1 = 357;
        public const short SELECT_THE_DEVICE_1 = 358;
        public const short SELECT_RESOURCES_1 = 361;
        public const short SELECTED_1 = 363;
        public const short LAYOUT_PAGES_1 = 364;
        public const short ANALOG_INDICATOR_1 = 371;
        public const short STATIC_IMAGE_1 = 373;
        public const short DYNAMIC_IMAGE_1 = 374;
        public const short BUTTON_1 = 381;
        /// <summary>
        /// The four file properties take consecutive values 384 to 387, in the order name, date,
        /// size, version.
        /// </summary>
        public const short FILE_NAME_1 = 384;
        public const short FILE_DATE_1 = 385;
        public const short FILE_SIZE_1 = 386;
        public const short FILE_VERSION_1 = 387;
        public const short NETWORK_ADDRESS_1 = 391;
        public const short LABEL_1 = 392;
        public const short VALUE_1 = 393;
        public const short UNIT_1 = 397;
        public const short SELECT_1 = 398;
        public const short END_1 = 400;
        public const short ANNOTATIONS_1 = 405;
        public const short DAY_OF_THE_MONTH_1 = 408;
        public const short NEXT_RUN_TIME_1 = 429;
        /// <summary>
        /// Here the stop text comes before the start text (431, 432), and again in
        /// STOP_DATA_ACQUISITION_1 and START_DATA_ACQUISITION_1 at 504 and 505. START_1 = 968 comes
        /// before STOP_1 = 969, so no order rule holds across the group.
        /// </summary>
        public const short IT_IS_NECESSARY_TO_STOP_DATA_ACQUISITION_1 = 431;
        public const short IT_IS_NECESSARY_TO_START_DATA_ACQUISITION_1 = 432;
        public const short NO_DEVICES_FOUND_1 = 433;
        public const short FILE_NOT_COMPATIBLE_WITH_CURRENT_DEVICE_MODEL_1 = 442;
        /// <summary>
        /// The parameter report texts are split into two runs. 443 and 444 hold the plant and user
        /// names, and 478 to 483 hold the column headings, with DESCRIPTION_1 = 480 inside that
        /// second run.
        /// </summary>
        public const short PARAMETER_REPORT_PLANT_NAME_1 = 443;
        public const short PARAMETER_REPORT_USER_NAME_1 = 444;
        public const short DATE_1 = 445;
        public const short REPORT_1 = 450;
        public const short TIME_1 = 451;
        public const short ALARM_CLASS_1 = 454;
        public const short CODE_1 = 455;
        public const short SEND_DATE_1 = 460;
        public const short RECIPIENT_1 = 461;
        public const short STATE_1 = 463;
        public const short ALARMS_REPORT_1 = 464;
        /// <summary>
        /// RUNNING_1 through PENDING_1 fill 465 to 471 without a gap. They are separate from the
        /// route values of the _11 group and the states of the _12 group, which both start at 0.
        /// </summary>
        public const short RUNNING_1 = 465;
        public const short ROUTING_FAILURE_1 = 466;
        public const short COMPLETED_1 = 467;
        public const short CANCELLED_1 = 468;
        public const short ABORTED_1 = 469;
        public const short INACTIVE_RECIPIENT_1 = 470;
        public const short PENDING_1 = 471;
        public const short DEVICE_MODEL_1 = 472;
        public const short DEVICE_ADDRESS_1 = 473;
        public const short ID_1 = 477;
        public const short PARAMETER_REPORT_LABEL_1 = 478;
        public const short PARAMETER_REPORT_VALUE_1 = 479;
        public const short DESCRIPTION_1 = 480;
        public const short PARAMETER_REPORT_MIN_1 = 481;
        public const short PARAMETER_REPORT_MAX_1 = 482;
        public const short PARAMETER_REPORT_UM_1 = 483;
        public const short DEVICE_PARAMETERS_1 = 484;
        public const short DEMO_MODE_1 = 486;
        public const short USER_GROUP_OR_PERMISSIONS_NOT_CONFIGURED_1 = 489;
        public const short PARAMETERS_1 = 503;
        public const short STOP_DATA_ACQUISITION_1 = 504;
        public const short START_DATA_ACQUISITION_1 = 505;
        public const short SCHEDULER_1 = 508;
        public const short APPLY_1 = 516;
        public const short CHART_CONF_1 = 524;
        public const short READ_1 = 527;
        public const short WRITE_1 = 528;
        public const short OPEN_1 = 530;
        public const short USERNAME_AND_OR_PASSWORD_ARE_WRONG_1 = 540;
        public const short WRONG_PASSWORD_1 = 542;
        /// <summary>
        /// The device commands at 544 to 551 are mostly paired, with the ON text on the even value
        /// and the OFF text one above it: POWER_ON_1 = 544 and POWER_OFF_1 = 545, LIGHT_ON_1 = 546
        /// and LIGHT_OFF_1 = 547. DEFROST_1 = 548 has no partner, and the keyboard pair puts UNLOCK
        /// at 549 before LOCK at 550.
        /// </summary>
        public const short POWER_ON_1 = 544;
        public const short POWER_OFF_1 = 545;
        public const short LIGHT_ON_1 = 546;
        public const short LIGHT_OFF_1 = 547;
        public const short DEFROST_1 = 548;
        public const short UNLOCK_KEYBOARD_1 = 549;
        public const short LOCK_KEYBOARD_1 = 550;
        public const short CLOCK_SYNCRO_1 = 551;
        public const short MINUTES_1 = 554;
        public const short DETAILS_1 = 556;
        public const short THERE_ARE_NO_PRINTERS_INSTALLED_1 = 560;
        public const short EMAIL_1 = 569;
        public const short COMMUNICATION_TEST_UTILITY_1 = 571;
        public const short MESSAGE_1 = 574;
        public const short SEND_MESSAGE_1 = 575;
        /// <summary>
        /// SMS_1 = 579 and FAX_1 = 581 sit on either side of SMS_SERVICE_CENTER at 580.
        /// SMS_ALPHABET_1 = 942 is far from all three.
        /// </summary>
        public const short SMS_1 = 579;
        /// <summary>
        /// This name has no group suffix, so GetConstantByString finds it only as
        /// "SMS_SERVICE_CENTER". Its value falls within the _1 numbering, between SMS_1 (579) and
        /// FAX_1 (581).
        /// </summary>
        public const short SMS_SERVICE_CENTER = 580;
        public const short FAX_1 = 581;
        public const short PORT_USED_BY_1 = 584;
        public const short MAXIMIZE_1 = 592;
        /// <summary>
        /// READ_WRITE_1 = 595 and READ_ONLY_1 = 596 are adjacent. The single words READ_1 and
        /// WRITE_1 form the separate pair 527 and 528.
        /// </summary>
        public const short READ_WRITE_1 = 595;
        public const short READ_ONLY_1 = 596;
        public const short BACKGROUND_COLOR_1 = 621;
        public const short CONFIG_1 = 629;
        public const short SITE_1 = 637;
        public const short DONE_1 = 638;
        public const short NOT_AVAILABLE_1 = 639;
        public const short ERROR_1 = 640;
        public const short PORTS_1 = 673;
        public const short MODEMS_1 = 674;
        public const short DIVISIONS_1 = 676;
        public const short CONNECTION_1 = 691;
        public const short ENTER_1 = 700;
        public const short EXIT_1 = 701;
        public const short LAST_YEAR_1 = 727;
        public const short ALL_1 = 728;
        public const short ALARM_STATUS_1 = 736;
        public const short DEVICE_1 = 737;
        public const short HISTORICAL_DATA_1 = 742;
        public const short FAX_MODEM_HAS_NOT_BEEN_EITHER_FOUND_OR_INSTALLED_PROPERLY_1 = 781;
        public const short GSM_MODEM_HAS_NOT_BEEN_EITHER_FOUND_OR_INSTALLED_PROPERLY_1 = 782;
        public const short ENABLE_NETWORK_ADDRESS_CHANGES_1 = 783;
        public const short SCHEDULED_TASKS_1 = 785;
        public const short DAYS_OF_THE_WEEK_1 = 793;
        public const short WEEK_1 = 794;
        public const short DAY_1 = 797;
        /// <summary>
        /// MONTHLY_1, WEEKLY_1 and DAILY_1 run from 800 to 802, longest period first. The
        /// periodicity texts at 987 to 990 keep the same order and add HOURLY_PERIODICITY_1 at the
        /// end.
        /// </summary>
        public const short MONTHLY_1 = 800;
        public const short WEEKLY_1 = 801;
        public const short DAILY_1 = 802;
        public const short SERIAL_NUMBER_1 = 811;
        public const short THE_OPERATION_HAS_BEEN_COMPLETED_SUCCESSFULLY_1 = 841;
        public const short THE_OPERATION_HAS_FAILED_1 = 843;
        public const short DATABASE_OPTIONS_1 = 851;
        public const short TEMPORARY_DATA_TIME_FRAME_1 = 852;
        public const short BACKUP_1 = 857;
        public const short IMPORT_DATA_1 = 858;
        public const short DATA_1 = 859;
        public const short RESTORE_ALARMS_1 = 860;
        public const short PATH_1 = 862;
        public const short AVAILABLE_DATA_1 = 863;
        public const short PERIOD_SELECTION_1 = 864;
        public const short CURRENT_DATA_1 = 867;
        public const short THE_OPERATION_MAY_TAKE_SOME_MINUTES_PROCEED_ANYWAY_1 = 868;
        /// <summary>
        /// RESTORE_EXECUTION_SUCCESSFUL_1 = 870 and RESTORE_EXECUTION_FAILED_1 = 871 are adjacent,
        /// success first. ERROR_WHILE_LOADING_RESTORE_FILE_1 = 872 follows directly.
        /// </summary>
        public const short RESTORE_EXECUTION_SUCCESSFUL_1 = 870;
        public const short RESTORE_EXECUTION_FAILED_1 = 871;
        public const short ERROR_WHILE_LOADING_RESTORE_FILE_1 = 872;
        public const short SELECTED_PERIOD_TOO_EXTENDED_1 = 875;
        public const short NOTES_1 = 877;
        public const short ENABLE_AUTOMATIC_DATABASE_BACKUP_1 = 881;
        public const short NEW_1 = 882;
        public const short PROFILE_1 = 884;
        public const short SHOW_RESOURCES_1 = 885;
        public const short EXPORT_1 = 888;
        public const short ALARM_NOTE_1 = 890;
        public const short REPORT_DIRECTORY_1 = 898;
        public const short ACTION_1 = 899;
        public const short ACTION_TYPE_1 = 900;
        public const short PRINT_1 = 901;
        /// <summary>
        /// EXPORT_TO_XLS_FILE_1 and EXPORT_TO_TXT_FILE_1 sit at 902 and 903. EXPORT_TO_CSV_FILE_10
        /// = 276 is in the _10 group, so no single base value reaches all three export formats.
        /// </summary>
        public const short EXPORT_TO_XLS_FILE_1 = 902;
        public const short EXPORT_TO_TXT_FILE_1 = 903;
        public const short OUTGOING_EMAIL_SETTINGS_1 = 910;
        public const short SENDER_EMAIL_ADDRESS_1 = 911;
        public const short SMTP_SERVER_ADDRESS_1 = 912;
        public const short SPECIFY_A_NAME_FOR_THE_TEMPLATE_1 = 914;
        public const short SELECT_A_TEMPLATE_FROM_THE_LIST_1 = 915;
        public const short EXTENDED_COMMANDS_1 = 919;
        /// <summary>
        /// From 920 to 929, five command pairs share one layout: the ON text has the even value and
        /// its OFF text is one higher. For example, AUX_ON_1 = 924 and AUX_OFF_1 = 925. A new entry
        /// inside this range would shift that layout.
        /// </summary>
        public const short SOFT_START_ON_1 = 920;
        public const short SOFT_START_OFF_1 = 921;
        public const short RED_SETPOINT_ON_1 = 922;
        public const short RED_SETPOINT_OFF_1 = 923;
        public const short AUX_ON_1 = 924;
        public const short AUX_OFF_1 = 925;
        public const short CONT_CYCLE_ON_1 = 926;
        public const short CONT_CYCLE_OFF_1 = 927;
        public const short AUTOTUNING_ON_1 = 928;
        public const short AUTOTUNING_OFF_1 = 929;
        /// <summary>
        /// The cycle texts at 930 to 933 do not follow the ON/OFF pairing used just above.
        /// START_CONTINUE_CYCLE_ON_1 and START_CONTINUE_CYCLE_ON2_1 are two different texts, at 930
        /// and 931.
        /// </summary>
        public const short START_CONTINUE_CYCLE_ON_1 = 930;
        public const short START_CONTINUE_CYCLE_ON2_1 = 931;
        public const short STOP_CYCLE_1 = 932;
        public const short RESET_CYCLE_1 = 933;
        public const short EXIT_PROGRAM_MODE_1 = 934;
        public const short MUTE_ALARM_1 = 935;
        public const short RESET_PARAMETERS_FLAG_1 = 936;
        public const short APPLY_TEMPLATE_1 = 937;
        public const short SMS_ALPHABET_1 = 942;
        public const short PROPERTIES_1 = 943;
        public const short LEGEND_1 = 946;
        public const short LOAD_PARAM_MAP_1 = 947;
        public const short SAVE_PARAM_MAP_1 = 948;
        public const short EXPORT_TO_FILE_1 = 949;
        public const short ACTIVITY_LOGGING_1 = 950;
        public const short LOGGING_1 = 951;
        public const short OPERATION_1 = 952;
        public const short ALL_USERS_1 = 955;
        public const short ALL_FUNCTIONALITIES_1 = 956;
        public const short ALL_OPERATIONS_1 = 957;
        public const short DATA_ACQUISITION_1 = 958;
        public const short START_1 = 968;
        public const short STOP_1 = 969;
        public const short PROFILE_ALREADY_CREATED_1 = 970;
        public const short DOOR_1 = 971;
        /// <summary>
        /// FAN_ON_1 = 972 and FAN_OFF_1 = 973 are adjacent with ON first. The even-ON layout of 920
        /// to 929 does not continue here: CUSTOMIZABLE_COMMAND_ON_1 = 975 and
        /// NIGHT_DAY_FUNCTION_ON_1 = 977 are odd.
        /// </summary>
        public const short FAN_ON_1 = 972;
        public const short FAN_OFF_1 = 973;
        public const short CUSTOMIZABLE_COMMAND_1 = 974;
        public const short CUSTOMIZABLE_COMMAND_ON_1 = 975;
        public const short CUSTOMIZABLE_COMMAND_OFF_1 = 976;
        public const short NIGHT_DAY_FUNCTION_ON_1 = 977;
        public const short NIGHT_DAY_FUNCTION_OFF_1 = 978;
        /// <summary>
        /// HEAT_MODE_1, COOL_MODE_1 and STANDBY_MODE_1 take 979 to 981. HEATING_COOLING_1 = 1332 is
        /// a separate text.
        /// </summary>
        public const short HEAT_MODE_1 = 979;
        public const short COOL_MODE_1 = 980;
        public const short STANDBY_MODE_1 = 981;
        public const short LICENSE_NUMBER_1 = 982;
        public const short REPLACED_1 = 983;
        public const short NOT_DETECTED_1 = 985;
        /// <summary>
        /// The four periodicity texts fill 987 to 990, from monthly down to hourly. No _1 constant
        /// uses 984, 986 or 991 to 995.
        /// </summary>
        public const short MONTHLY_PERIODICITY_1 = 987;
        public const short WEEKLY_PERIODICITY_1 = 988;
        public const short DAILY_PERIODICITY_1 = 989;
        public const short HOURLY_PERIODICITY_1 = 990;
        /// <summary>
        /// LAST_TWO_HOURS_1 to LAST_SIX_HOURS_1 are consecutive (996 to 1000). LAST_TWELVE_HOURS_1
        /// and LAST_TWO_DAYS_1 follow at 1001 and 1002 even though they are not the next step in
        /// length, so no value can be derived from a number of hours.
        /// </summary>
        public const short LAST_TWO_HOURS_1 = 996;
        public const short LAST_THREE_HOURS_1 = 997;
        public const short LAST_FOUR_HOURS_1 = 998;
        public const short LAST_FIVE_HOURS_1 = 999;
        public const short LAST_SIX_HOURS_1 = 1000;
        public const short LAST_TWELVE_HOURS_1 = 1001;
        public const short LAST_TWO_DAYS_1 = 1002;
        /// <summary>
        /// From TECHNICAL_SHEET_1 = 1003 up to 1334, every value belongs to some _1 constant except
        /// 1082. The _1 group has no other free number in that range.
        /// </summary>
        public const short TECHNICAL_SHEET_1 = 1003;
        public const short PLEASE_WAIT_1 = 1004;
        public const short WELCOME_1 = 1005;
        public const short SELECT_A_COMMAND_1 = 1006;
        public const short SELECT_AN_EXTENDED_COMMAND_1 = 1007;
        public const short NO_PROFILE_EXISTS_YET_PLEASE_CREATE_THE_FIRST_ONE_1 = 1008;
        public const short SELECT_AT_LEAST_ONE_INSTRUMENT_1 = 1009;
        public const short PARAMETER_TABLE_FUNCTIONALITY_IS_NOT_AVAILABLE_FOR_1 = 1010;
        public const short NO_ALARMS_1 = 1011;
        public const short CONFIRMED_ALARMS_1 = 1012;
        public const short UNKNOWN_1 = 1013;
        public const short NOT_RUNNING_1 = 1014;
        public const short MAXIMUM_NUMBER_OF_INSTRUMENTS_1 = 1015;
        public const short PAGE_LAST_UPDATE_ON_1 = 1016;
        public const short AVAILABLE_1 = 1017;
        public const short SOFTWARE_VERSION_1 = 1018;
        public const short INSTRUMENT_DETAILS_1 = 1019;
        public const short RENVORA_MESSAGE_1 = 1020;
        public const short CHOOSE_FILTERS_1 = 1021;
        public const short RESULT_1 = 1022;
        public const short CURRENT_VALUE_1 = 1023;
        public const short NEW_VALUE_1 = 1024;
        public const short AN_ERROR_HAS_OCCURRED_1 = 1025;
        public const short PROTOCOL_1 = 1026;
        public const short EXECUTE_EXTENDED_1 = 1027;
        public const short PLEASE_START_THE_RENVORA_APPLICATION_SERVER_1 = 1028;
        public const short VERIFY_NOLINK_STATE_1 = 1029;
        public const short LOGIN_PROCEDURE_HAS_FAILED_1 = 1030;
        public const short DB_CANNOT_BE_REACHED_OR_ISNOT_WORKING_PROPERLY_1 = 1031;
        public const short RENVORA_APPLICATION_SERVER_CANNOT_BE_REACHED_OR_IS_NOT_WORKING_PROPERLY_1 = 1032;
        public const short ALARM_DETAILS_1 = 1033;
        public const short NOTIFICATION_DETAILS_1 = 1034;
        public const short YOUR_BROWSER_DOES_NOT_SATISFY_MINIMUM_REQUIREMENTS_1 = 1035;
        public const short YOU_CANNOT_OPEN_STANDALONE_PAGES_1 = 1036;
        public const short ARCHIVE_1 = 1037;
        public const short COMPRESSORS_RACK_1 = 1038;
        public const short SETTINGS_1 = 1039;
        public const short COMPUTER_1 = 1040;
        /// <summary>
        /// These start and stop texts for the application server put start first, at 1041 and 1042.
        /// The is-starting and is-stopping texts at 1050 and 1051 do the same, and so do the
        /// user-started and user-stopped texts at 1067 and 1068.
        /// </summary>
        public const short START_THE_RENVORA_APPLICATION_SERVER_1 = 1041;
        public const short STOP_THE_RENVORA_APPLICATION_SERVER_1 = 1042;
        public const short STATUS_1 = 1043;
        public const short RENVORA_APPLICATION_SERVER_1 = 1044;
        public const short THE_APPLICATION_HAS_BEEN_MOVED_TO_THE_SYSTEM_TRAY_1 = 1045;
        /// <summary>
        /// STARTED_1, STARTED_BUSY_1, STARTED_WITH_ERRORS_1 and STOPPED_1 take 1046 to 1049.
        /// STATUS_1 = 1043 is nearby but not part of that run.
        /// </summary>
        public const short STARTED_1 = 1046;
        public const short STARTED_BUSY_1 = 1047;
        public const short STARTED_WITH_ERRORS_1 = 1048;
        public const short STOPPED_1 = 1049;
        public const short RENVORA_APPLICATION_SERVER_IS_STARTING_1 = 1050;
        public const short RENVORA_APPLICATION_SERVER_IS_STOPPING_1 = 1051;
        public const short NETWORKS_1 = 1052;
        public const short LAYOUT_DESIGNER_1 = 1053;
        public const short INFORMATION_1 = 1054;
        public const short VIEW_1 = 1055;
        public const short DISCOVER_1 = 1056;
        public const short MAINTENANCE_1 = 1057;
        public const short NAMING_1 = 1058;
        public const short RENVORA_APPLICATION_SERVER_PROXY_EXCEPTION_1 = 1059;
        public const short OVERVIEW_1 = 1060;
        public const short NONE_1 = 1061;
        public const short UNEXPECTED_1 = 1062;
        public const short NOT_COMPUTABLE_1 = 1063;
        /// <summary>
        /// REAL_TIME_ALARMS_1 = 1064 and HISTORICAL_ALARMS_1 = 1065 keep the real-time-first order.
        /// HISTORICAL_ALARMS_10 = 110 is a different text.
        /// </summary>
        public const short REAL_TIME_ALARMS_1 = 1064;
        public const short HISTORICAL_ALARMS_1 = 1065;
        public const short ALARM_CATEGORIES_1 = 1066;
        public const short USER_HAS_STARTED_THE_RENVORA_APPLICATION_SERVER_1 = 1067;
        public const short USER_HAS_STOPPED_THE_RENVORA_APPLICATION_SERVER_1 = 1068;
        public const short RENVORA_APPLICATION_SERVER_HAS_STARTED_SUCCESSFULLY_1 = 1069;
        public const short DATA_ACQUISITION_HAS_STARTED_1 = 1070;
        public const short DATA_ACQUISITION_HAS_STOPPED_1 = 1071;
        public const short FIELDBUS_1 = 1072;
        public const short END_USER_LICENSE_1 = 1073;
        public const short SYSTEM_LANGUAGE_1 = 1074;
        public const short STARTUP_TIMEOUT_1 = 1075;
        public const short SHOW_EVENT_LOG_1 = 1076;
        public const short CLEAR_EVENT_LOG_1 = 1077;
        public const short USERNAME_IS_NOT_SPECIFIED_1 = 1078;
        public const short PASSWORD_IS_NOT_SPECIFIED_1 = 1079;
        public const short VERSIONS_OF_SOFTWARE_AND_DATABASE_ARE_MISALIGNED_1 = 1080;
        public const short DATABASE_VERSION_1 = 1081;
        public const short SEVERITY_1 = 1083;
        public const short ACCOUNTS_1 = 1084;
        public const short APPLICATION_FILES_1 = 1085;
        public const short CHARACTERISTIC_1 = 1086;
        /// <summary>
        /// In the system information labels at 1087 to 1100, each memory size lists the available
        /// figure before the total one: AVAILABLE_PHYSICAL_MEMORY_1 = 1087 against
        /// TOTAL_PHYSICAL_MEMORY_1 = 1093.
        /// </summary>
        public const short AVAILABLE_PHYSICAL_MEMORY_1 = 1087;
        public const short AVAILABLE_VIRTUAL_MEMORY_1 = 1088;
        public const short INTERNET_EXPLORER_1 = 1089;
        public const short OPERATING_SYSTEM_1 = 1090;
        public const short PROCESSOR_TYPE_1 = 1091;
        public const short PROCESSOR_SPEED_1 = 1092;
        public const short TOTAL_PHYSICAL_MEMORY_1 = 1093;
        public const short TOTAL_VIRTUAL_MEMORY_1 = 1094;
        public const short WINDOWS_VERSION_1 = 1095;
        public const short WINDOWS_BUILD_1 = 1096;
        public const short ADO_VERSION_1 = 1097;
        public const short DBMS_NAME_1 = 1098;
        public const short DBMS_VERSION_1 = 1099;
        public const short OLEDB_VERSION_1 = 1100;
        public const short TEST_UTILITY_1 = 1101;
        public const short ALARM_CATEGORY_1 = 1102;
        public const short PRINT_MESSAGE_1 = 1103;
        public const short APPLICATION_SERVER_1 = 1104;
        public const short INSERT_USERNAME_AND_PASSWORD_1 = 1105;
        public const short USERNAME_MUST_BELONG_TO_THE_ADMINISTRATORS_GROUP_1 = 1106;
        public const short FOR_SOME_REASON_NO_ALARM_MESSAGES_HAVE_BEEN_SENT_1 = 1107;
        public const short THERE_ARE_NO_NETWORK_INTERFACES_AVAILABLE_1 = 1108;
        public const short RENVORA_APPLICATION_SERVER_HAS_STOPPED_SUCCESSFULLY_1 = 1109;
        public const short EVENT_VIEWER_1 = 1110;
        public const short RESET_FILTERS_1 = 1111;
        public const short RESTORE_DEFAULTS_1 = 1112;
        public const short DATA_ACQUISITION_IS_RUNNING_1 = 1113;
        public const short UNDO_1 = 1114;
        public const short RENVORA_APPLICATION_SERVER_SETTINGS_1 = 1115;
        public const short ALLOWED_INPUTS_1 = 1116;
        public const short BACKUP_DIRECTORY_1 = 1117;
        public const short IT_IS_NECESSARY_TO_PERFORM_A_NETWORK_DISCOVERY_1 = 1118;
        public const short LAN_ADAPTERS_SETTINGS_1 = 1119;
        public const short IP_ADDRESS_1 = 1120;
        public const short SECONDS_1 = 1121;
        public const short ALARMS_HIDING_1 = 1122;
        public const short MAXIMUM_TIME_FRAME_1 = 1123;
        public const short POLLING_1 = 1124;
        public const short UDP_PORTS_1 = 1125;
        public const short MICRONET_1 = 1126;
        public const short MODBUS_1 = 1127;
        public const short FIELDBUS_SETTINGS_1 = 1128;
        public const short RETRIES_1 = 1129;
        public const short FACTORS_1 = 1130;
        public const short RESTORE_1 = 1131;
        public const short EXECUTE_DATABASE_BACKUP_1 = 1132;
        public const short EXECUTE_DATABASE_RESTORE_1 = 1133;
        public const short CLEANUP_1 = 1134;
        public const short DELETE_HISTORICAL_DATA_1 = 1135;
        public const short DELETE_HISTORICAL_ALARMS_1 = 1136;
        public const short DELETE_NETWORK_CONFIGURATIONS_1 = 1137;
        public const short SCRIPT_1 = 1138;
        public const short SCRIPT_EXECUTION_HAS_SUCCEEEDED_1 = 1139;
        public const short SCRIPT_EXECUTION_HAS_FAILED_1 = 1140;
        public const short SOFTWARE_LICENSE_UPGRADE_1 = 1141;
        public const short CURRENT_SERIAL_NUMBER_1 = 1142;
        public const short NEW_SERIAL_NUMBER_1 = 1143;
        public const short UPGRADE_1 = 1144;
        public const short DATABASE_CLEANUP_HAS_FAILED_1 = 1145;
        public const short MANDATORY_DATA_ARE_MISSING_1 = 1146;
        public const short STEP_1 = 1147;
        public const short ENABLE_DISABLE_ENERGY_SAVING_1 = 1148;
        /// <summary>
        /// These names carry the section number before the group suffix, as in _1_1 and _2_1.
        /// GetConstantByString needs the full name, both numbers included.
        /// </summary>
        public const short ENABLE_DISABLE_ECONOMY_SUCTION_SECTION_1_1 = 1149;
        public const short ENABLE_DISABLE_ECONOMY_SUCTION_SECTION_2_1 = 1150;
        public const short ENABLE_DISABLE_ECONOMY_DELIVERY_SECTION_1 = 1151;
        /// <summary>
        /// The four auxiliary output texts take 1152 to 1155, so output n (1 to 4) is 1151 + n. For
        /// output 3, 1151 + 3 = 1154 = ON_OFF_AUX_3_1. Only the first of them uses the
        /// AUXILIARY_OUTPUT_ON_OFF name, so the names cannot be built from the number by one
        /// pattern.
        /// </summary>
        public const short AUXILIARY_OUTPUT_ON_OFF_1_1 = 1152;
        public const short ON_OFF_AUX_2_1 = 1153;
        public const short ON_OFF_AUX_3_1 = 1154;
        public const short ON_OFF_AUX_4_1 = 1155;
        public const short ADMINISTRATOR_GROUP_CANNOT_BE_DELETED_1 = 1156;
        public const short GROUPS_1 = 1157;
        public const short THERE_ARE_NO_ITEMS_1 = 1158;
        public const short GROUP_NAME_IS_MANDATORY_1 = 1159;
        public const short GENERIC_SETTINGS_ITEM_NOT_FOUND_1 = 1160;
        public const short SELECT_A_MODEM_1 = 1161;
        public const short SELECT_A_PRINTER_1 = 1162;
        public const short THERE_ARE_NO_MODEMS_INSTALLED_1 = 1163;
        public const short USER_PREFERENCE_CONCERNING_THE_MODEM_CANNOT_BE_STORED_1 = 1164;
        public const short USER_PREFERENCE_CONCERNING_THE_PRINTER_CANNOT_BE_STORED_1 = 1165;
        public const short SMS_MEDIUM_IS_NOT_CONFIGURED_1 = 1166;
        public const short FAX_MEDIUM_IS_NOT_CONFIGURED_1 = 1167;
        public const short UNEXPECTED_SYSTEM_STATUS_1 = 1168;
        public const short COPY_FROM_DEFAULT_1 = 1169;
        public const short COPY_FROM_DEVICE_1 = 1170;
        public const short ONLINE_ONLY_1 = 1171;
        public const short MAINTENANCE_ONLY_1 = 1172;
        public const short VISUAL_HELPER_1 = 1173;
        public const short SHOW_HEADERS_1 = 1174;
        public const short FILTER_DEVICES_1 = 1175;
        public const short FILTER_RESOURCES_1 = 1176;
        public const short LOADING_IN_PROGRESS_1 = 1177;
        public const short RESOURCES_1 = 1178;
        public const short INTERFACES_CONFIGURATION_1 = 1179;
        public const short DISCOVERY_RANGE_1 = 1180;
        public const short NEW_CONFIGURATION_1 = 1181;
        public const short THE_NEW_SITE_CONFIGURATION_HAS_BEEN_SUCCESSFULLY_SAVED_1 = 1182;
        public const short CURRENT_STATUS_1 = 1183;
        public const short EXPAND_ALL_1 = 1184;
        public const short COLLAPSE_ALL_1 = 1185;
        public const short RESOURCE_CODE_1 = 1186;
        public const short ALARM_DELAY_1 = 1187;
        public const short RESOURCE_NAME_1 = 1188;
        public const short INTERFACES_1 = 1189;
        public const short AVAILABILITY_1 = 1190;
        public const short AVAILABILITY_RULES_1 = 1191;
        public const short TASKS_1 = 1192;
        public const short PERIODICITY_1 = 1193;
        public const short ACKNOWLEDGEMENT_1 = 1194;
        public const short TASK_1 = 1195;
        public const short IT_IS_NECESSARY_TO_STOP_THE_SCHEDULER_1 = 1196;
        public const short EXECUTION_OF_A_COMMAND_1 = 1197;
        public const short FORMAT_1 = 1198;
        public const short CATEGORIES_1 = 1199;
        public const short IT_IS_NECESSARY_TO_CHOOSE_AT_LEAST_ONE_TIME_INTERVAL_1 = 1200;
        public const short TIME_INTERVAL_ALWAYS_HAS_NOT_BEEN_FOUND_IN_LOCAL_DATABASE_1 = 1201;
        public const short THE_TYPE_OF_THE_TIME_INTERVAL_IS_MANDATORY_1 = 1202;
        public const short WRITE_TO_DATABASE_1 = 1203;
        public const short IT_IS_RECOMMENDED_TO_TEST_THIS_PERIPHERAL_1 = 1204;
        public const short DAYS_OF_THE_YEAR_1 = 1205;
        public const short UNCHANGED_1 = 1206;
        public const short OUTGOING_CONNECTION_1 = 1207;
        public const short EMAIL_ADDRESS_1 = 1208;
        public const short SOME_INFORMATION_ARE_HIDDEN_BECAUSE_OF_THE_FILTERS_WHICH_ARE_ACTUALLY_ACTIVE_1 = 1209;
        public const short THIS_OPERATION_COULD_CHANGE_THE_SITE_CONFIGURATION_1 = 1210;
        public const short DUPLICATE_1 = 1211;
        public const short FLUSH_DATA_EVERY_1 = 1212;
        public const short RVD_KEY_SET_1 = 1213;
        /// <summary>
        /// The named keys take consecutive values 1213 to 1240. They are a separate set from the
        /// numbered keys RVD_KEY_1_1 to RVD_KEY_12_1, which start at 15001.
        /// </summary>
        public const short RVD_KEY_UP_1 = 1214;
        public const short RVD_KEY_DOWN_1 = 1215;
        public const short RVD_KEY_PROGRAMMING_1 = 1216;
        public const short RVD_KEY_ON_OFF_1 = 1217;
        public const short RVD_KEY_MUTE_ALARM_1 = 1218;
        /// <summary>
        /// RVD_KEY_AUXILIARY_1_1 and RVD_KEY_AUXILIARY_2_1 take 1219 and 1220, but the keys for 3
        /// and 4 sit at 1238 and 1239. No single offset from the first key reaches the later ones.
        /// </summary>
        public const short RVD_KEY_AUXILIARY_1_1 = 1219;
        public const short RVD_KEY_AUXILIARY_2_1 = 1220;
        public const short RVD_KEY_LIGHT_1 = 1221;
        public const short RVD_KEY_DEFROST_1 = 1222;
        public const short RVD_KEY_CLOCK_1 = 1223;
        public const short RVD_KEY_CYCLE_1 = 1224;
        public const short RVD_KEY_MODEM_RESET_1 = 1225;
        public const short RVD_KEY_ENTER_1 = 1226;
        public const short RVD_KEY_ESCAPE_1 = 1227;
        public const short RVD_KEY_LEFT_1 = 1228;
        public const short RVD_KEY_RIGHT_1 = 1229;
        public const short RVD_KEY_START_1 = 1230;
        public const short RVD_KEY_UP_AND_DOWN_1 = 1231;
        /// <summary>
        /// The six EWCM keys run from 1232 to 1237 in the order maintenance, HRS, up fans, down
        /// fans, programming fans, set fans.
        /// </summary>
        public const short RVD_KEY_MAINTENANCE_EWCM_1 = 1232;
        public const short RVD_KEY_HRS_EWCM_1 = 1233;
        public const short RVD_KEY_UP_FANS_EWCM_1 = 1234;
        public const short RVD_KEY_DOWN_FANS_EWCM_1 = 1235;
        public const short RVD_KEY_PROGRAMMING_FANS_EWCM_1 = 1236;
        public const short RVD_KEY_SET_FANS_EWCM_1 = 1237;
        public const short RVD_KEY_AUXILIARY_3_1 = 1238;
        public const short RVD_KEY_AUXILIARY_4_1 = 1239;
        /// <summary>
        /// RVD_KEY_LOW_SPEED_FAN_1 = 1240 ends the named keys. DESIGNER_1 continues the ordinary _1
        /// numbering at 1241.
        /// </summary>
        public const short RVD_KEY_LOW_SPEED_FAN_1 = 1240;
        public const short DESIGNER_1 = 1241;
        public const short OPEN_THE_DESIGNER_1 = 1242;
        public const short SELECT_SEND_ALARM_MESSAGE_TO_1 = 1243;
        public const short SELECT_AL_LEAST_ONE_RECIPIENT_1 = 1244;
        public const short DAILY_UP_TO_FOUR_OCCURRENCES_1 = 1245;
        public const short RECURRENCE_1 = 1246;
        public const short MONTHLY_DAY_OF_THE_WEEK_1 = 1247;
        public const short AT_TIME_1 = 1248;
        public const short ON_DAY_1 = 1249;
        public const short INITIALIZING_RVD_1 = 1250;
        public const short PRESSED_BUTTON_1 = 1251;
        public const short RELEASED_BUTTON_1 = 1252;
        public const short DISCOVERING_IN_PROGRESS_1 = 1253;
        public const short TEMPLATES_MANAGER_1 = 1254;
        public const short TEMPLATE_1 = 1255;
        public const short NOT_SUPPORTED_1 = 1256;
        public const short SHOW_LEGEND_1 = 1257;
        /// <summary>
        /// ERRORS_1 = 1258 differs from ERROR_1 = 640 only by its final S. GetConstantByString
        /// needs that exact spelling to pick the right one.
        /// </summary>
        public const short ERRORS_1 = 1258;
        public const short HISTORICAL_MUST_BE_MULTIPLE_OF_TEMPORARY_1 = 1259;
        public const short THE_ITEM_CANNOT_BE_DELETED_BECAUSE_IT_IS_IN_USE_1 = 1260;
        public const short IMPORT_CUSTOMIZED_STATUS_AND_ALARMS_1 = 1261;
        public const short ACCESS_IS_RESTRICTED_TO_THE_ADMINISTRATORS_1 = 1262;
        public const short HYPERLINK_1 = 1263;
        public const short VALUES_1 = 1264;
        public const short FIT_TO_ELEMENT_1 = 1265;
        public const short ELEMENTS_1 = 1266;
        public const short COMMAND_1 = 1267;
        public const short IMAGE_1 = 1268;
        public const short HORIZONTAL_1 = 1269;
        public const short VERTICAL_1 = 1270;
        public const short NETWORK_ELEMENTS_1 = 1271;
        public const short SLIDER_1 = 1272;
        public const short FILLED_1 = 1273;
        public const short SCALE_1 = 1274;
        public const short AN_INTERFACE_IS_ACTUALLY_IN_NOLINK_1 = 1275;
        public const short THE_FIELD_IS_EMPTY_1 = 1276;
        public const short THE_TYPED_IN_VALUE_IS_WRONG_1 = 1277;
        public const short THE_TYPED_IN_VALUE_IS_OUT_OF_SEQUENCE_1 = 1278;
        public const short INTERFACE_TYPE_IS_NOT_SUPPORTED_1 = 1279;
        public const short NETWORK_ELEMENTS_STATUS_1 = 1280;
        public const short SCHEDULER_STATUS_IS_NONE_1 = 1281;
        public const short TEST_HAS_FAILED_BECAUSE_OF_THE_FOLLOWING_ERROR_1 = 1282;
        public const short PRINTER_HAS_NOT_BEEN_EITHER_FOUND_OR_INSTALLED_PROPERLY_1 = 1283;
        public const short OUTGOING_CONNECTION_HAS_NOT_BEEN_EITHER_FOUND_OR_INSTALLED_PROPERLY_1 = 1284;
        /// <summary>
        /// INVALID_BEGIN_TIME_1 and INVALID_END_TIME_1 take 1285 and 1286, begin first.
        /// INVALID_TIME_INTERVAL_1 follows later, at 1292.
        /// </summary>
        public const short INVALID_BEGIN_TIME_1 = 1285;
        public const short INVALID_END_TIME_1 = 1286;
        public const short CANNOT_CHANGE_THE_RECIPIENT_1 = 1287;
        public const short TIME_INTERVAL_CANNOT_BE_DELETED_BECAUSE_IT_IS_IN_USE_1 = 1288;
        public const short RENVORA_RESTORE_DATABASE_CLEAN_PROCEDURE_HAS_FAILED_1 = 1289;
        public const short NO_OFFLINE_DATA_FILES_HAS_BEEN_FOUND_1 = 1290;
        public const short NO_OFFLINE_DATA_FILES_ARE_AVAILABLE_IN_THE_SELECTED_TIME_INTERVAL_1 = 1291;
        public const short INVALID_TIME_INTERVAL_1 = 1292;
        public const short NO_IMPORT_HAS_BEEN_EXECUTED_YET_PLEASE_SELECT_THE_CRITERIA_AND_PROCEED_WITH_THE_RESTORE_OF_DATA_1 = 1293;
        public const short ALARM_CATEGORY_DEFAULT_CANNOT_BE_MODIFIED_1 = 1294;
        public const short OFFLINE_DATA_1 = 1295;
        /// <summary>
        /// The relay rule and the digital output rule are adjacent mirror texts, at 1296 and 1297.
        /// </summary>
        public const short IF_A_RELAY_IS_SELECTED_THEN_AT_LEAST_ONE_DIGITAL_OUTPUT_IS_MANDATORY_1 = 1296;
        public const short IF_A_DIGITAL_OUTPUT_IS_SELECTED_THEN_AT_LEAST_ONE_RELAY_IS_MANDATORY_1 = 1297;
        public const short TIME_INTERVAL_HAS_NOT_BEEN_SAVED_YET_1 = 1298;
        public const short SELECT_AT_LEAST_ONE_DEVICE_1 = 1299;
        public const short THERE_ARE_NO_ALARM_RESOURCES_1 = 1300;
        public const short ALARM_CATEGORY_DEFAULT_CANNOT_BE_DELETED_1 = 1301;
        public const short ALARM_CATEGORY_CANNOT_BE_DELETED_BECAUSE_THERE_ARE_NOTIFICATIONS_LINKED_TO_IT_1 = 1302;
        public const short TIME_INTERVAL_ALWAYS_CANNOT_BE_DELETED_1 = 1303;
        public const short MEDIUM_CANNOT_BE_DELETED_BECAUSE_THERE_ARE_NOTIFICATIONS_LINKED_TO_IT_1 = 1304;
        public const short RECIPIENT_CANNOT_BE_DELETED_BECAUSE_THERE_ARE_ALARM_CATEGORIES_LINKED_TO_IT_1 = 1305;
        public const short RECIPIENT_CANNOT_BE_DELETED_BECAUSE_THERE_ARE_NOTIFICATIONS_LINKED_TO_IT_1 = 1306;
        public const short SELECT_THE_TYPE_OF_THE_MEDIUM_1 = 1307;
        public const short MEDIUM_CANNOT_BE_DELETED_BECAUSE_THERE_IS_A_MISMATCH_WITH_ITS_RECIPIENT_1 = 1308;
        public const short MEDIUM_CANNOT_BE_DELETED_BECAUSE_TIME_INTERVAL_HAS_NOT_BEEN_SAVED_YET_1 = 1309;
        public const short THE_VALUE_THAT_HAS_BEEN_INSERTED_IS_TOO_LONG_1 = 1310;
        public const short ALL_DAY_1 = 1311;
        public const short AN_ERROR_HAS_OCCURED_DURING_THE_OPERATION_OF_PARAMETERS_WRITING_1 = 1312;
        public const short EDIT_PAGE_1 = 1313;
        public const short DISCOVERY_RANGE_IS_INVALID_1 = 1314;
        public const short ALARM_DELAY_IS_INVALID_1 = 1315;
        public const short ALARMS_FILTER_1 = 1316;
        public const short INTERFACE_IDENTIFIER_1 = 1317;
        public const short ELAPSED_TIME_1 = 1318;
        public const short SELECT_AT_LEAST_ONE_NETWORK_INTERFACE_1 = 1319;
        public const short DISABLE_ALARMS_NOTIFICATION_BY_THIS_POPUP_WINDOW_1 = 1320;
        public const short SORRY_BUT_YOU_DO_NOT_HAVE_THE_AUTHORIZATION_TO_ACCESS_THIS_FUNCTIONALITY_1 = 1321;
        public const short RENVORA_APPLICATION_SERVER_ERROR_1 = 1322;
        public const short SELECT_AN_ITEM_1 = 1323;
        public const short RVD_FUNCTION_IS_NOT_AVAILABLE_FOR_THE_SELECTED_DEVICE_1 = 1324;
        public const short ALARM_MANUAL_RESET_1 = 1325;
        public const short REMOTE_ON_OFF_1 = 1326;
        public const short CALENDAR_1 = 1327;
        public const short A_RECIPIENT_CANNOT_USE_MORE_THAN_ONE_MEDIUM_OF_THE_SAME_TYPE_1 = 1328;
        public const short ENABLE_SEQUENCE_PROGRAM_1 = 1329;
        public const short DISABLE_SEQUENCE_PROGRAM_1 = 1330;
        public const short INVALID_DATA_GENERIC_SETTINGS_S_LASTCMDNETCONFIG_VALUE_CANNOT_BE_GREATER_THAN_VIRTUALCONFHIST_S_IDNETCONFIG_MAXIMUM_VALUE_1 = 1331;
        public const short HEATING_COOLING_1 = 1332;
        public const short AN_ERROR_HAS_OCCURED_DURING_THE_OPERATION_OF_PARAMETERS_READING_1 = 1333;
        public const short A_DEVICE_WAS_REPLACED_IN_THE_PHYSICAL_NETWORK_PLEASE_PERFORM_THE_NETWORK_DISCOVERY_TASK_1 = 1334;
        /// <summary>
        /// After 1334 the _1 numbers skip 1335 and 1336, which no constant in this class uses, and
        /// resume here.
        /// </summary>
        public const short PUMP_DOWN_1 = 1337;
        /// <summary>
        /// These EW_FNC names mix capital and lower-case letters after the code, as in
        /// EnableValveOn. GetConstantByString matches case exactly, so
        /// "EW_FNC00107_ENABLEVALVEON_1" returns 0.
        /// </summary>
        public const short EW_FNC00107_EnableValveOn_1 = 1338;
        public const short EW_FNC00108_EnableValveOff_1 = 1339;
        /// <summary>
        /// EW_COMMAND_EXT_OFF_MAINTENANCE_1 = 1340 follows another naming pattern. It sits between
        /// the valve pair and the defrost pair of EW_FNC texts.
        /// </summary>
        public const short EW_COMMAND_EXT_OFF_MAINTENANCE_1 = 1340;
        /// <summary>
        /// The EW_FNC On and Off texts keep On first: defrost status at 1341 and 1342, alarm status
        /// at 1343 and 1344.
        /// </summary>
        public const short EW_FNC00109_DefrostStatusOn_1 = 1341;
        public const short EW_FNC00110_DefrostStatusOff_1 = 1342;
        public const short EW_FNC00111_AlarmStatusOn_1 = 1343;
        public const short EW_FNC00112_AlarmStatusOff_1 = 1344;
        public const short EW_FNC00115_DeviceReset_1 = 1345;
        public const short EW_FNC00057_ResetAlarmHistory_1 = 1346;
        /// <summary>
        /// These two names have no suffix but use values inside the _1 numbering: 1400 and 1401 lie
        /// between 1346 and 1500. Any new _1 entry must avoid them.
        /// </summary>
        public const short DISABLE_AUTO_CONVERSION_FOR_PARAMS_AVAILABLE_IN_FOUR_U_M = 1400;
        public const short SITE_NAME_LENGHT_COMMENT = 1401;
        /// <summary>
        /// The frame heater texts start a new run at 1500. No constant in this class uses 1402 to
        /// 1499.
        /// </summary>
        public const short EW_COMMAND_EXT_FRAME_HEATER_ON_1 = 1500;
        public const short EW_COMMAND_EXT_FRAME_HEATER_OFF_1 = 1501;
        public const short EW_COMMAND_EXT_FNC00053_DEEP_COOLING_1 = 1502;
        /// <summary>
        /// The two bulk-writing warnings differ only by the BIS part of the name and take 1503 and
        /// 1504. No constant uses 1505 to 1507.
        /// </summary>
        public const short WARNING_YOU_HAVE_CHOSEN_TO_DO_A_PARAMETERS_BULK_WRITING_HOWEVER_ETC_1 = 1503;
        public const short WARNING_YOU_HAVE_CHOSEN_TO_DO_A_PARAMETERS_BULK_WRITING_HOWEVER_ETC_BIS_1 = 1504;
        public const short SITE_MANAGER_1 = 1508;
        public const short LIGHT_1 = 1509;
        public const short CUSTOMIZE_VIEW_1 = 1510;
        public const short SET_POINT_1 = 1511;
        public const short ENABLE_AUTO_UPDATE_OF_THIS_PAGE_1 = 1512;
        public const short AUTO_UPDATE_1 = 1513;
        public const short TEXT_1 = 1514;
        public const short MINIMUM_1 = 1515;
        public const short MAXIMUM_1 = 1516;
        public const short ADMINISTRATOR_PASSWORD_1 = 1523;
        public const short NEW_PASSWORD_1 = 1524;
        public const short CONFIRM_NEW_PASSWORD_1 = 1525;
        public const short ADMINISTRATOR_PASSWORD_HAS_BEEN_CHANGED_SUCCESSFULLY_1 = 1526;
        public const short INVALID_DATA_1 = 1527;
        /// <summary>
        /// The energy saving, economy and force offset setpoint texts form ENABLE/DISABLE pairs
        /// from 1528 to 1533. ENABLE has the even value and DISABLE sits one above it.
        /// </summary>
        public const short EW_FNC00118_ENABLE_ENERGY_SAVING_1 = 1528;
        public const short EW_FNC00119_DISABLE_ENERGY_SAVING_1 = 1529;
        public const short EW_FNC00013_ENABLE_ECONOMY_1 = 1530;
        public const short EW_FNC00014_DISABLE_ECONOMY_1 = 1531;
        public const short EW_FNC00120_ENABLE_FORCE_OFFSET_SETPOINT_1 = 1532;
        public const short EW_FNC00121_DISABLE_FORCE_OFFSET_SETPOINT_1 = 1533;
        /// <summary>
        /// No _1 constant uses 1534 to 1543. The EW_FNC values resume at 1544 with an ON and OFF
        /// pair.
        /// </summary>
        public const short EW_FNC00126_NOLINK_OUTPUT_ON_1 = 1544;
        public const short EW_FNC00127_NOLINK_OUTPUT_OFF_1 = 1545;
        public const short EW_FNC40022_OUTPUT_ON_1 = 1546;
        public const short EW_FNC40023_OUTPUT_OFF_1 = 1547;
        public const short EW_FNC40051_ALARM_SILENCING_ON_OUPUT_1 = 1548;
        public const short EW_FNC40052_RESET_ALARM_ON_INPUT_1 = 1549;
        /// <summary>
        /// EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1 = 1550 is the highest value of the
        /// main _1 run. The higher _1 values are the RVD_KEY numbers from 15001 and the identifiers
        /// above 30000.
        /// </summary>
        public const short EW_FNC40048_SELECTION_CONTROL_FOR_FUNCTIONING_MODE_1 = 1550;

        // General\Alarm Status
        public const short ACTIONS_2 = 40;
        /// <summary>
        /// The _2 values are unique within their group but repeat numbers used elsewhere. For
        /// example, ACTION_DETAILS_2 = 41 equals DEVICE_RESOURCE_10.
        /// </summary>
        public const short ACTION_DETAILS_2 = 41;
        /// <summary>
        /// ACTIVE_TIMES_2 = 49 also equals VIEW_PREFERRED_10. BEGIN_2 and END_2, at 50 and 51,
        /// equal SAVE_PREFERRED_10 and USERNAME_10. The _2 list has six entries: 40, 41, 49, 50, 51
        /// and 59.
        /// </summary>
        public const short ACTIVE_TIMES_2 = 49;
        public const short BEGIN_2 = 50;
        public const short END_2 = 51;
        /// <summary>
        /// NO_RECIPIENTS_ARE_CONFIGURED_2 = 59 shares its number with WRONG_PASSWORD_10. The list
        /// titles RECIPIENTS_1 = 49 and RECIPIENTS_10 = 127 belong to other groups.
        /// </summary>
        public const short NO_RECIPIENTS_ARE_CONFIGURED_2 = 59;
        
        // General\Media
        public const short MEDIA_3 = 24;
        /// <summary>
        /// MEDIUM_3 = 31 also equals CHANGE_LANGUAGE_10, and MEDIA_3 = 24 equals JUN_0. Like every
        /// other group here, the value depends on the group to mean anything.
        /// </summary>
        public const short MEDIUM_3 = 31;

        // RVD Keys
        public const short RVD_KEY_1_1 = 15001;
        /// <summary>
        /// RVD_KEY_n_1 is always 15000 + n for n from 1 to 12: RVD_KEY_7_1 = 15007. These values
        /// lie far above the other _1 identifiers (1 to 1550), so adding 15000 to a key number
        /// cannot land on an unrelated text.
        /// </summary>
        public const short RVD_KEY_2_1 = 15002;
        public const short RVD_KEY_3_1 = 15003;
        public const short RVD_KEY_4_1 = 15004;
        public const short RVD_KEY_5_1 = 15005;
        public const short RVD_KEY_6_1 = 15006;
        public const short RVD_KEY_7_1 = 15007;
        public const short RVD_KEY_8_1 = 15008;
        public const short RVD_KEY_9_1 = 15009;
        public const short RVD_KEY_10_1 = 15010;
        public const short RVD_KEY_11_1 = 15011;
        /// <summary>
        /// RVD_KEY_12_1 = 15012 is the last numbered key. Key 13 would give 15000 + 13 = 15013, a
        /// value no constant has, and GetConstantByString("RVD_KEY_13_1") returns 0.
        /// </summary>
        public const short RVD_KEY_12_1 = 15012;

        // General\Buttons
        public const short OK_10 = 1;
        /// <summary>
        /// The _10 group restarts at 1 under the same heading as the _0 buttons. OK_10 = 1 while
        /// OK_0 = 2, so the two OK constants cannot be swapped.
        /// </summary>
        public const short YES_10 = 2;
        /// <summary>
        /// YES_10, NO_10, RETRY_10 and CANCEL_10 follow OK_10 directly and fill 1 to 5. CANCEL_10 =
        /// 5 while CANCEL_0 = 1, so the two cancel texts have different numbers.
        /// </summary>
        public const short NO_10 = 3;
        public const short RETRY_10 = 4;
        public const short CANCEL_10 = 5;
        /// <summary>
        /// No _10 constant uses 6 to 10. The second button run starts at 11 and continues without a
        /// gap to SHOW_SUMMARY_10 = 29.
        /// </summary>
        public const short SHOW_USERS_10 = 11;
        public const short CHECK_ALL_ITEMS_10 = 12;
        public const short UNCHECK_ALL_ITEMS_10 = 13;
        public const short SORT_10 = 14;
        public const short SEARCH_10 = 15;
        public const short SAVE_10 = 16;
        public const short SHOW_OPTIONS_10 = 17;
        public const short OPEN_MENU_10 = 18;
        /// <summary>
        /// BACK_10 = 19 and BACK_0 = 3 are different texts for the same word.
        /// </summary>
        public const short BACK_10 = 19;
        public const short LOGOUT_10 = 20;
        public const short SHOW_CHANGE_LANGUAGE_10 = 21;
        public const short FILTER_DATA_10 = 22;
        /// <summary>
        /// EXPAND_ALL_10 and COLLAPSE_ALL_10, at 23 and 24, repeat the words of EXPAND_ALL_1 and
        /// COLLAPSE_ALL_1 at 1184 and 1185 with other numbers.
        /// </summary>
        public const short EXPAND_ALL_10 = 23;
        public const short COLLAPSE_ALL_10 = 24;
        public const short CONFIRM_10 = 25;
        public const short SHOW_REALTIME_VIEW_10 = 26;
        public const short SHOW_REALTIME_ALARMS_10 = 27;
        public const short FILTER_ALARMS_10 = 28;
        public const short SHOW_SUMMARY_10 = 29;

        // General\Languages
        public const short CHANGE_LANGUAGE_10 = 31;
        /// <summary>
        /// No _10 constant uses 30. The language texts start at 31, two past the last button value
        /// 29, and run to 34.
        /// </summary>
        public const short INTERFACE_LANGUAGE_10 = 32;
        public const short CHANGE_10 = 33;
        public const short LANGUAGE_CHANGED_TO_10 = 34;

        // General\Operations
        public const short EXECUTION_SUCCEEDED_10 = 35;

        // General\Parameters Columns
        public const short DEVICE_RESOURCE_10 = 41;
        /// <summary>
        /// VALUE_10 = 42 is the second parameter column heading, after DEVICE_RESOURCE_10 = 41.
        /// VALUE_1 = 393 and VALUES_1 = 1264 are separate texts. No _10 constant uses 36 to 40.
        /// </summary>
        public const short VALUE_10 = 42;

        // General\RealTime
        public const short CONFIGURATION_LOADING_10 = 43;
        /// <summary>
        /// The real-time texts fill 43 to 50 with no gap. They continue straight after the column
        /// headings at 41 and 42.
        /// </summary>
        public const short SET_RESOURCES_FILTER_10 = 44;
        public const short ANALOG_INPUTS_10 = 45;
        public const short DIGITAL_INPUTS_10 = 46;
        public const short STATES_10 = 47;
        public const short APPLY_10 = 48;
        public const short VIEW_PREFERRED_10 = 49;
        /// <summary>
        /// SAVE_PREFERRED_10 = 50 comes directly after VIEW_PREFERRED_10 = 49, and the login block
        /// begins at 51.
        /// </summary>
        public const short SAVE_PREFERRED_10 = 50;

        // General/Login
        public const short USERNAME_10 = 51;
        public const short PASSWORD_10 = 52;
        public const short LOGIN_10 = 53;
        public const short USER_ALREADY_LOGGED_10 = 54;
        public const short USER_DISABLED_10 = 55;
        public const short GENERIC_ERROR_10 = 56;
        public const short NO_SESSION_AVAILABLE_10 = 57;
        /// <summary>
        /// WRONG_USERNAME_10 and WRONG_PASSWORD_10, at 58 and 59, are separate from
        /// WRONG_PASSWORD_1 = 542 and USERNAME_AND_OR_PASSWORD_ARE_WRONG_1 = 540.
        /// </summary>
        public const short WRONG_USERNAME_10 = 58;
        public const short WRONG_PASSWORD_10 = 59;
        public const short LOGIN_SUCCEDED_10 = 60;
        public const short CURRENT_USER_10 = 61;
        public const short LOGOUT_USER_10 = 62;
        public const short LOGGED_ON_10 = 63;
        /// <summary>
        /// AT_10 = 64 ends the login run of 51 to 64. No _10 constant uses 65 to 70, and the status
        /// block begins at 71.
        /// </summary>
        public const short AT_10 = 64;

        // General/Status
        public const short PLANT_NAME_10 = 71;
        /// <summary>
        /// The status entries run from 71 to 76. The _10 blocks between here and the Interface
        /// Settings each start on a new multiple of ten plus one (81, 91, 101).
        /// </summary>
        public const short CONTROLLERS_10 = 72;
        public const short DISABLED_10 = 73;
        public const short ACTIVE_ALARMS_10 = 74;
        public const short LOGGED_USERS_10 = 75;
        public const short ACQUISITION_NOT_RUNNING_10 = 76;

        // General/Alarms
        public const short SET_ALARMS_FILTER_10 = 81;
        public const short ACTIVE_10 = 82;
        public const short CONFIRMED_10 = 83;
        public const short IDLE_10 = 84;
        public const short DEVICE_ALARM_10 = 85;
        /// <summary>
        /// The alarm filter texts end at 86. No _10 constant uses 87 to 90.
        /// </summary>
        public const short INCLUDE_SUPPRESSED_ALARMS_TOO_10 = 86;

        // Network Commands
        public const short DEVICE_10 = 91;
        public const short COMMAND_10 = 92;
        public const short EXECUTE_10 = 93;
        public const short SUCCESSFUL_10 = 94;
        public const short FAILED_10 = 95;
        /// <summary>
        /// MISSING_ARGUMENTS_10 = 96 ends the network command texts. No _10 constant uses 97 to
        /// 100, and the menu texts begin at 101.
        /// </summary>
        public const short MISSING_ARGUMENTS_10 = 96;

        // Top Menu Items
        public const short DATA_10 = 101;
        public const short ALARMS_10 = 102;
        public const short TOOLS_10 = 103;
        public const short SETTINGS_10 = 104;

        // Data Menu
        public const short REALTIME_10 = 105;
        public const short HISTORICAL_10 = 106;
        public const short SELECTION_10 = 107;
        public const short VIEW_10 = 108;

        // Alarms Menu
        public const short ALARM_STATUS_10 = 109;
        public const short HISTORICAL_ALARMS_10 = 110;
        public const short ALARM_HOME_PAGE_10 = 111;
        public const short ACTIVE_ALARMS_PAGE_10 = 112;
        public const short CONFIRMED_ALARMS_PAGE_10 = 113;
        public const short SLEEPING_ALARMS_PAGE_10 = 114;

        // Tools Menu
        public const short START_STOP_10 = 115;
        public const short COMMANDS_10 = 116;
        public const short PARAMETERS_10 = 117;
        public const short DATA_ACQUISITION_10 = 118;
        public const short SCHEDULER_10 = 119;
        public const short LOGGING_10 = 120;
        public const short READ_PARAMETER_10 = 121;
        public const short WRITE_PARAMETER_10 = 122;
        public const short SAVE_MAP_10 = 123;
        /// <summary>
        /// SAVE_MAP_10 and LOAD_MAP_10, at 123 and 124, put save before load. The _1 pair
        /// LOAD_PARAM_MAP_1 and SAVE_PARAM_MAP_1, at 947 and 948, puts load first.
        /// </summary>
        public const short LOAD_MAP_10 = 124;

        // Settings Menu
        public const short NETWORKS_10 = 125;
        public const short USERS_10 = 126;
        public const short RECIPIENTS_10 = 127;
        public const short COMMUNICATION_10 = 128;
        public const short SYSTEM_10 = 129;
        public const short LICENCE_10 = 130;
        public const short INTERFACES_10 = 131;
        /// <summary>
        /// DISCOVER_10 = 132 repeats the word of DISCOVER_1 = 1056 with another number. NAMING_10 =
        /// 133 does the same with NAMING_1 = 1058.
        /// </summary>
        public const short DISCOVER_10 = 132;
        public const short NAMING_10 = 133;

        // Interfaces
        public const short VIEW_INTERFACES_10 = 134;
        public const short ADD_INTERFACES_10 = 135;
        public const short EDIT_INTERFACES_10 = 136;
        public const short REMOVE_INTERFACES_10 = 137;
        public const short BY_WEB_FILTER_10 = 138;

        // Naming
        public const short CUSTOM_10 = 139;
        public const short NAMING_MANUAL_10 = 140;
        public const short NAMING_FROM_FILE_10 = 141;
        public const short KEY_10 = 142;
        public const short LINE_10 = 143;
        /// <summary>
        /// This value closes the menu run from 101 to 144, in which every _10 number is taken, so a
        /// new menu text cannot sit in numeric order among its neighbours. No _10 constant uses 145
        /// to 200.
        /// </summary>
        public const short GIVEN_MAP_DOES_NOT_BELONG_TO_THE_SELECTED_DEVICE_10 = 144;

        // Interface Settings
        public const short INTERFACE_10 = 201;
        /// <summary>
        /// The interface settings restart the _10 numbering at 201. INTERFACE_10 = 201 shares its
        /// number with HOME_PAGE_0, and PROTOCOL_10 = 202 shares its number with ALWAYS_0, so again
        /// only the group identifies the text.
        /// </summary>
        public const short PROTOCOL_10 = 202;
        public const short IP_ADDRESS_10 = 203;
        public const short UDP_PORTS_10 = 204;
        public const short COM_PORT_10 = 205;
        public const short FIELDBUS_10 = 206;
        public const short NATIVE_INTERFACE_TYPE_10 = 207;
        public const short LAN_INTERFACE_TYPE_10 = 208;
        public const short INTERFACE_NAME_10 = 209;
        public const short EDIT_INTERFACE_10 = 210;
        /// <summary>
        /// No _10 constant uses 211, 213 or 220, so this block is not contiguous: EDIT_INTERFACE_10
        /// = 210 is followed by REMOVE_10 = 212.
        /// </summary>
        public const short REMOVE_10 = 212;
        public const short NAME_10 = 214;
        public const short SHORT_NAME_10 = 215;
        public const short DELAY_TIME_10 = 216;
        public const short NO_NAME_10 = 217;
        public const short TIME_10 = 218;
        public const short TEST_10 = 219;
        public const short SCAN_RANGE_10 = 221;
        public const short SCAN_10 = 222;
        public const short AVAILABLE_INTERFACES_10 = 223;
        public const short NEW_10 = 224;
        public const short UNDETECTED_S_10 = 225;
        public const short NEW_CONFIGURATION_10 = 226;
        /// <summary>
        /// UNCHECK_ALL_10 = 227 sits five values below CHECK_ALL_10 = 232, so no offset of one
        /// relates the two.
        /// </summary>
        public const short UNCHECK_ALL_10 = 227;
        public const short STOP_SCANNING_10 = 228;
        public const short START_SCAN_10 = 229;
        public const short DEVICES_FOUND_10 = 230;
        public const short RESOURCES_FOUND_10 = 231;
        public const short CHECK_ALL_10 = 232;
        /// <summary>
        /// SELECT_DEVICES_10 = 233 is the highest Interface Settings value. No _10 constant uses
        /// 234 to 250 before the access texts.
        /// </summary>
        public const short SELECT_DEVICES_10 = 233;

        // goto\access.aspx
        // checkmenus.aspx
        public const short EDIT_GROUP_10 = 251;
        /// <summary>
        /// The access texts leave 257, 259 and 261 unused. RESET_PASSWORD_10 = 256, SHOW_GROUPS_10
        /// = 258 and CHANGE_PASSWORD_10 = 260 are two apart.
        /// </summary>
        public const short GROUP_10 = 252;
        public const short PERMISSIONS_10 = 253;
        public const short EDIT_USER_10 = 254;
        public const short USER_10 = 255;
        public const short RESET_PASSWORD_10 = 256;
        public const short SHOW_GROUPS_10 = 258;
        public const short CHANGE_PASSWORD_10 = 260;
        /// <summary>
        /// The two administrator restrictions at 262 and 263 put the group text first. The two
        /// default-only rules at 264 and 265 put the user text first.
        /// </summary>
        public const short CANNOT_ALTER_ADMINISTRATORS_GROUP_10 = 262;
        public const short CANNOT_ALTER_ADMINISTRATOR_USER_10 = 263;
        public const short ONLY_ONE_DEFAULT_ADMINISTRATOR_USER_ALLOWED_10 = 264;
        public const short ONLY_ONE_DEFAULT_ADMINISTRATORS_GROUP_ALLOWED_10 = 265;

        // goto\historical.aspx
        public const short CUSTOM_FILTER_10 = 271;
        /// <summary>
        /// No _10 constant uses 272 or 273. From RESOURCE_TYPES_10 = 274, the historical and
        /// realtime page texts run without a break to 288.
        /// </summary>
        public const short RESOURCE_TYPES_10 = 274;
        public const short TOTAL_ROWS_X_COLUMNS_10 = 275;
        public const short EXPORT_TO_CSV_FILE_10 = 276;
        public const short RECENT_INTERVAL_10 = 277;
        public const short FROM_TO_10 = 278;

        // goto\realtime.aspx
        public const short WEB_FILTER_10 = 279;
        public const short FILTER_10 = 280;
        public const short ROW_COUNT_10 = 281;
        public const short CONTROLLERS_COUNT_10 = 282;
        public const short RESOURCES_COUNT_10 = 283;
        public const short DELETE_SELECTED_PROFILE_10 = 284;
        public const short NEW_PROFILE_10 = 285;
        public const short ABSOLUTE_10 = 286;
        public const short SAVE_PROFILE_WITH_NAME_10 = 287;
        /// <summary>
        /// SELECT_A_PROFILE_10 = 288 ends the realtime page texts. No _10 constant uses 289 to 300.
        /// </summary>
        public const short SELECT_A_PROFILE_10 = 288;

        // scripts.js
        public const short MENU_PAGE_NOT_YET_DEFINED_10 = 301;
        /// <summary>
        /// Values in this block are not declared in ascending order: 373 to 375 come before 342 to
        /// 372, and 339 is not used. To choose a new value, read the whole block. The highest value
        /// here is 375.
        /// </summary>
        public const short FORM_NOT_YET_DEFINED_10 = 302;
        public const short NOT_YET_DEFINED_10 = 303;
        public const short INTERFACE_BEING_REMOVED_10 = 304;
        public const short INTERFACE_BEING_EDITED_10 = 305;
        public const short WAIT_INTERFACES_SCANNING_10 = 306;
        public const short PERMISSIONS_SAVED_FOR_GROUP_X_10 = 307;
        public const short SET_PERMISSIONS_10 = 308;
        public const short RESET_USER_PASSWORD_10 = 309;
        public const short USER_PASSWORD_HAS_BEEN_CHANGED_TO_DEFAULT_10 = 310;
        public const short USER_X_BELONGS_NOW_TO_GROUP_Y_10 = 311;
        public const short GROUP_CHANGE_10 = 312;
        public const short GROUP_UNCHANGED_FOR_USER_X_10 = 313;
        public const short RETRIEVING_DATA_10 = 314;
        /// <summary>
        /// CSV_FILE_FORMAT_10 = 315 is apart from XML_FILE_FORMAT_10 and ANY_FILE_FORMAT_10, which
        /// sit at 350 and 351.
        /// </summary>
        public const short CSV_FILE_FORMAT_10 = 315;
        public const short INVALID_PROFILE_INTERVAL_10 = 316;
        public const short INTERVAL_WILL_BE_SET_TO_LAST_DAY_10 = 317;
        public const short ADDRESS_10 = 318;
        public const short FAMILY_10 = 319;
        public const short SCANNING_NETWORKS_10 = 320;
        /// <summary>
        /// ACQUISITIONS_MUST_BE_STOPPED_IN_ORDER_TO_PROCEED_10 = 321 and
        /// ACQUISITIONS_MUST_BE_RUNNING_IN_ORDER_TO_PROCEED_10 = 353 are 32 apart, so neither can
        /// be derived from the other.
        /// </summary>
        public const short ACQUISITIONS_MUST_BE_STOPPED_IN_ORDER_TO_PROCEED_10 = 321;
        public const short WARNING_10 = 322;
        public const short CONFIGURATION_SUCCESSFULLY_SAVED_10 = 323;
        public const short INTERFACE_SUCCESSFULLY_TESTED_10 = 324;
        public const short TEST_INTERFACE_10 = 325;
        public const short ERROR_TESTING_INTERFACE_10 = 326;
        public const short ADD_INTERFACE_10 = 327;
        public const short INTERFACE_UNAVAILABLE_10 = 328;
        public const short INTERFACE_SUCCESSFULLY_ADDED_10 = 329;
        public const short ERROR_ADDING_INTERFACE_10 = 330;
        public const short UNDEFINED_ERROR_ADDING_INTERFACE_10 = 331;
        public const short REMOVE_INTERFACE_10 = 332;
        public const short INTERFACE_REMOVED_10 = 333;
        public const short INTERFACE_NOT_REMOVED_10 = 334;
        public const short TEST_SUCCESSFUL_10 = 335;
        public const short NETWORK_UNREACHABLE_TEST_FAILED_10 = 336;
        public const short USER_PASSWORD_CHANGED_10 = 337;
        public const short SUCCEDED_10 = 338;
        public const short NEW_AND_CONFIRMED_PASSWORD_MISMATCH_10 = 340;
        public const short USER_NOT_LOGGED_IN_10 = 341;
        public const short PREFERRED_RESOURCES_DEVICES_HAS_BEEN_SAVED_10 = 373;
        public const short ACCESS_DENIED_10 = 374;
        public const short FORCE_LOGOUT_10 = 375;
        /// <summary>
        /// NO_OR_TOO_MUCH_DATA_TO_SHOW_10 = 342 resumes the ascending run after
        /// USER_NOT_LOGGED_IN_10 = 341. The three values declared just above it belong at the top
        /// of the block.
        /// </summary>
        public const short NO_OR_TOO_MUCH_DATA_TO_SHOW_10 = 342;
        public const short NO_DATA_TO_EXPORT_10 = 343;
        /// <summary>
        /// ACQUISITIONS_ARE_STARTING_10 and ACQUISITIONS_ARE_STOPPING_10 are adjacent at 344 and
        /// 345, starting first.
        /// </summary>
        public const short ACQUISITIONS_ARE_STARTING_10 = 344;
        public const short ACQUISITIONS_ARE_STOPPING_10 = 345;
        public const short CONTINUE_LOOSING_CHANGES_10 = 346;
        public const short FILE_TO_BE_LOADED_10 = 347;
        public const short NETWORK_NAMING_FILE_HAS_BEEN_APPLIED_CORRECTLY_10 = 348;
        public const short NETWORK_NAMING_FILE_LOADING_FAILED_10 = 349;
        public const short XML_FILE_FORMAT_10 = 350;
        public const short ANY_FILE_FORMAT_10 = 351;
        public const short DEBUG_WINDOW_10 = 352;
        public const short ACQUISITIONS_MUST_BE_RUNNING_IN_ORDER_TO_PROCEED_10 = 353;
        public const short INTERFACE_TEST_IN_PROGRESS_10 = 354;
        public const short MENU_ROOT_BREADCRUMBS_10 = 355;
        public const short MENU_YOU_ARE_HERE_10 = 356;
        public const short INTERFACE_SUCCESSFULLY_CHANGED_10 = 357;
        public const short CHANGES_WILL_APPLY_RESTARTING_ACQUISITION_10 = 358;
        public const short ERROR_EDITING_INTERFACE_10 = 359;
        public const short ANOTHER_INTERFACE_WITH_THE_GIVEN_SETTINGS_IS_ALREADY_DEFINED_10 = 360;
        public const short INTERFACE_SETTINGS_COULDN_T_BE_CHANGED_10 = 361;
        public const short TEST_CONNECTION_WORKS_FOR_LAN_ADAPTER_ONLY_10 = 362;
        public const short ERROR_REMOVING_INTERFACE_10 = 363;
        public const short NO_ALARMS_10 = 364;
        public const short NO_RESOURCE_SELECTED_10 = 365;
        public const short YOU_HAVENT_THE_REQUIRED_PERMISSIONS_TO_ACCESS_FUNCTION_10 = 366;
        public const short FUNCTION_IS_CURRENTLY_BLOCKED_BY_ACTORS_10 = 367;
        public const short FUNCTION_IS_CURRENTLY_DISABLED_10 = 368;
        public const short SAVING_CONFIGURATION_10 = 369;
        public const short NO_REACHABLE_INTERFACE_HAS_BEEN_FOUND_10 = 370;
        public const short UPDATING_CONFIGURATION_10 = 371;
        /// <summary>
        /// SAVING_10 = 372 ends the run from 342 to 372. It is one below
        /// PREFERRED_RESOURCES_DEVICES_HAS_BEEN_SAVED_10 = 373, declared earlier, so every number
        /// from 340 to 375 is taken in this block.
        /// </summary>
        public const short SAVING_10 = 372;
        
        // Filters\Route Alarms Filter
        public const short ROUTER_SMS_VIA_MODEM_11 = 0;
        /// <summary>
        /// Route filter values start at 0 rather than 1. GetConstantByString returns the same 0 for
        /// unknown names, so a lookup of "ROUTER_SMS_VIA_MODEM_11" that yields 0 does not prove the
        /// name exists.
        /// </summary>
        public const short ROUTER_SMS_VIA_WEB_11 = 1;
        /// <summary>
        /// ROUTER_EMAIL_11 = 2 ends the route list. The _11 group has three entries, 0 to 2, and
        /// each value also belongs to another group: 0 to NONE_EXTERNAL_STATE_12, 1 to OK_10, 2 to
        /// OK_0.
        /// </summary>
        public const short ROUTER_EMAIL_11 = 2;

        // Filters\Alarm State Filter
        public const short NONE_EXTERNAL_STATE_12 = 0;
        /// <summary>
        /// The alarm state values are contiguous from 0 to 12. Values 0 to 7 carry EXTERNAL_STATE
        /// names and 8 to 12 carry INTERNAL_ALARM_STATE names, so a stored state is in range only
        /// if it lies between 0 and 12. NONE_EXTERNAL_STATE_12 shares 0 with the not-found result
        /// of GetConstantByString.
        /// </summary>
        public const short DATA_ACQUISITION_RUNNING_EXTERNAL_STATE_12 = 1;
        /// <summary>
        /// DATA_ACQUISITION_RUNNING_EXTERNAL_STATE_12 and
        /// DATA_ACQUISITION_STOPPED_EXTERNAL_STATE_12, at 1 and 2, put running first. The _1 pair
        /// STOP_DATA_ACQUISITION_1 and START_DATA_ACQUISITION_1 puts stop first.
        /// </summary>
        public const short DATA_ACQUISITION_STOPPED_EXTERNAL_STATE_12 = 2;
        public const short NO_LINK_EXTERNAL_STATE_12 = 3;
        public const short MAINTENANCE_EXTERNAL_STATE_12 = 4;
        public const short PLANT_POWER_OFF_EXTERNAL_STATE_12 = 5;
        public const short OUT_OF_NETWORK_EXTERNAL_STATE_12 = 6;
        public const short CORRUPTED_HISTORICAL_EXTERNAL_STATE_12 = 7;
        /// <summary>
        /// The five internal alarm states run from 8 to 12. Subtracting 8 gives their position
        /// counted from 0: CONFIRMED_INTERNAL_ALARM_STATE_12 is 12 - 8 = 4, the fifth.
        /// </summary>
        public const short UNKNOWN_INTERNAL_ALARM_STATE_12 = 8;
        public const short SLEEPING_INTERNAL_ALARM_STATE_12 = 9;
        public const short SUPPRESSED_INTERNAL_ALARM_STATE_12 = 10;
        /// <summary>
        /// ACTIVE_INTERNAL_ALARM_STATE_12 = 11 and CONFIRMED_INTERNAL_ALARM_STATE_12 = 12 share
        /// their words with ACTIVE_10 = 82 and CONFIRMED_10 = 83 in the alarm filter texts, but not
        /// their numbers.
        /// </summary>
        public const short ACTIVE_INTERNAL_ALARM_STATE_12 = 11;
        public const short CONFIRMED_INTERNAL_ALARM_STATE_12 = 12;

        // Rules
        public const short INVALID_RESOURCE_TYPE_CODE_PATTERN = 11000;
        /// <summary>
        /// These names have no group suffix, so GetConstantByString must be given them exactly as
        /// written. The Errors region below continues the same numbers from 11003 to 11011, so
        /// 11000 to 11011 are all taken between the two.
        /// </summary>
        public const short INVALID_RESOURCE_ID_PATTERN = 11001;
        public const short UNEXISTENT_IDENTIFICATION_KEY = 11002;

        #region General\Identification
        /// <summary>
        /// Identifiers from here on sit above 30000. Every value must stay at or below 32767, the
        /// largest short, or the short declarations stop compiling. That leaves about 2650 values
        /// above the highest one used here, 30121.
        /// </summary>
        public const short SELECTED_DEVICE_1 = 30015;
        #endregion

        #region General\Resource Filter
        /// <summary>
        /// These entries are declared out of numeric order (30033 to 30041, then 30016 to 30019 and
        /// others). Declaration order has no effect on the values. To find a free number, check the
        /// whole 30000 range, including the regions below.
        /// </summary>
        public const short DEVICE_PHYSICAL_SHORT_NAME_1 = 30033;
        /// <summary>
        /// The device short names at 30033 to 30035 and the resource short names at 30039 to 30041
        /// follow the same physical, logical, calculated order, six apart:
        /// RESOURCE_PHYSICAL_SHORT_NAME_1 = 30033 + 6. No constant uses 30036 to 30038.
        /// </summary>
        public const short DEVICE_LOGICAL_SHORT_NAME_1 = 30034;
        public const short DEVICE_CALCULATED_SHORT_NAME_1 = 30035;
        public const short RESOURCE_PHYSICAL_SHORT_NAME_1 = 30039;
        public const short RESOURCE_LOGICAL_SHORT_NAME_1 = 30040;
        public const short RESOURCE_CALCULATED_SHORT_NAME_1 = 30041;
        public const short FILTER_PARAMETERS_1 = 30016;
        public const short CHECKED_VALUES_1 = 30017;
        /// <summary>
        /// UNCHECKED_VALUES_1 = 30042 is not next to CHECKED_VALUES_1 = 30017. EMPTY_VALUES_1 and
        /// FILLED_VALUES_1, at 30018 and 30019, are adjacent.
        /// </summary>
        public const short UNCHECKED_VALUES_1 = 30042;
        public const short EMPTY_VALUES_1 = 30018;
        public const short FILLED_VALUES_1 = 30019;
        /// <summary>
        /// Declared as int while its neighbours are short. Code that needs a short must cast it,
        /// and GetConstantByString still returns it through Convert.ToInt16 because 30052 fits in a
        /// short.
        /// </summary>
        public const int VALID_VALUES_1 = 30052;
        public const short ERROR_VALUES_1 = 30043;
        public const short USER_VALUE_1 = 30027;
        public const short THERE_ARE_ERRORS_1 = 30047;
        /// <summary>
        /// SELECT_AT_LEAST_ONE_PARAMETER_1 = 30121 is the highest value in this class. No constant
        /// uses 30069 to 30120, so it stands apart from the rest of the 30000 range.
        /// </summary>
        public const short SELECT_AT_LEAST_ONE_PARAMETER_1 = 30121;
        #endregion

        #region Generic\Custom\Custom.xml
        /// <summary>
        /// FALSE_1 and TRUE_1 are adjacent with false first, so for a bool b the text is FALSE_1 +
        /// (b ? 1 : 0). For true that gives 30044 + 1 = 30045.
        /// </summary>
        public const short FALSE_1 = 30044;
        public const short TRUE_1 = 30045;
        #endregion

        #region General\Buttons
        /// <summary>
        /// This region reuses the General\Buttons heading of the _0 and _10 buttons, but gives its
        /// texts the _1 suffix and values above 30000. The number 30047, between SELECT_A_FILE_1
        /// and KIND_1, belongs to THERE_ARE_ERRORS_1 in the Resource Filter region.
        /// </summary>
        public const short SELECT_A_FILE_1 = 30046;
        public const short KIND_1 = 30048;
        public const short SERIAL_1 = 30049;
        public const short LAN_1 = 30050;
        /// <summary>
        /// TEST_CONNECTION_1 = 30051 is followed by VALID_VALUES_1 at 30052, from the Resource
        /// Filter region. No constant uses 30053 or 30054, so INVALID_OR_MISSING_DATA_1 sits at
        /// 30055.
        /// </summary>
        public const short TEST_CONNECTION_1 = 30051;
        public const short INVALID_OR_MISSING_DATA_1 = 30055;
        #endregion

        #region Navbar1
        /// <summary>
        /// The Navbar entries take consecutive values 30061 to 30066. The Alarms region continues
        /// at 30067.
        /// </summary>
        public const short TIME_OF_1 = 30061;
        public const short SUMMARY_1 = 30062;
        public const short CONTROL_1 = 30063;
        public const short MANAGE_1 = 30064;
        public const short DATA_ARCHIVE_1 = 30065;
        public const short ALARM_LEVEL_1 = 30066;
        #endregion

        #region Alarms
        /// <summary>
        /// ITEM_HAS_BEEN_DELETED_1 and ERROR_REMOVING_ITEM_1 take 30067 and 30068, directly after
        /// the Navbar run. They are separate from ERROR_REMOVING_INTERFACE_10 = 363.
        /// </summary>
        public const short ITEM_HAS_BEEN_DELETED_1 = 30067;
        public const short ERROR_REMOVING_ITEM_1 = 30068;
        #endregion

        #region Errors
        /// <summary>
        /// Continues straight on from the Rules numbers (11000 to 11002), using the _10 suffix. The
        /// two lists together run 11000 to 11011 with no value repeated.
        /// </summary>
        public const short RESOURCE_FILTER_BY_NAME_10 = 11003;
        public const short DEVICE_FILTER_BY_NAME_10 = 11004;
        public const short NO_FIELD_WAS_MODIFIED_10 = 11005;
        /// <summary>
        /// Each cannot-be-altered message is followed by its partial-update variant: 11006 and
        /// 11007 for the administrators group, 11008 and 11009 for the administrator user.
        /// </summary>
        public const short FOLLOWING_FIELDS_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATORS_GORUP_10 = 11006;
        public const short FOLLOWING_FIELDS_HAVE_BEEN_UPDATED_CORRECTLY_THESE_ONES_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATORS_GROUP_10 = 11007;
        public const short FOLLOWING_FIELDS_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATOR_USER_10 = 11008;
        public const short FOLLOWING_FIELDS_HAVE_BEEN_UPDATED_CORRECTLY_THESE_ONES_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATOR_USER_10 = 11009;
        /// <summary>
        /// USER_GROUP_CANT_BE_REMOVED_10 = 11010 and USER_GROUP_IS_NOT_EMPTY_10 = 11011 end the
        /// 11000 range. No constant in this class uses any value from 11012 to 15000.
        /// </summary>
        public const short USER_GROUP_CANT_BE_REMOVED_10 = 11010;
        public const short USER_GROUP_IS_NOT_EMPTY_10 = 11011;
        #endregion

        #region Helper Methods
        /// <summary>
        /// Looks up a text identifier by the exact name of one of the constants in this class, for
        /// callers that hold the name as a string. For example, "OK_10" gives 1 and "RVD_KEY_7_1"
        /// gives 15007. A name with no matching field gives 0 instead of throwing. Because the
        /// lookup is by string, renaming a constant compiles cleanly everywhere but makes every
        /// caller that still passes the old name get 0.
        /// </summary>
        public static short GetConstantByString(string constantName) {
            // typeof names this class, so the lookup sees only fields declared here, LogicalName
            // among them. That field is an int, and its value goes through the same short
            // conversion, which throws OverflowException if the value lies outside the short
            // range.
            Type type = typeof(DictionaryConstants);
            // o is declared before the try so that the value found inside it is still in scope for
            // the conversion after the catch. Nothing is cached between calls, and each call
            // repeats the reflection lookup.
            object o;
            // The try covers only the field lookup. An OverflowException from the conversion
            // further down lies outside it and reaches the caller instead of becoming 0.
            try {
                // The constants are public and static, so no target object or arguments are
                // passed. Only GetField is requested, so names are matched exactly and
                // case-sensitively: "ok_10" is not found. A null name is not handled here, and the
                // exception from InvokeMember reaches the caller.
                o = type.InvokeMember(constantName, System.Reflection.BindingFlags.GetField, null, null, null);
            } catch (MissingFieldException) {
                // Only a missing field is turned into 0; any other exception from the lookup
                // propagates. 0 is also the value of ROUTER_SMS_VIA_MODEM_11 and
                // NONE_EXTERNAL_STATE_12, so a result of 0 cannot tell those names apart from an
                // unknown or misspelt one.
                return 0;
            }
            // The field value arrives boxed, as a short for nearly every constant and as an int
            // for VALID_VALUES_1. Convert.ToInt16 accepts both: the int 30052 comes back as the
            // short 30052. An int constant above 32767 would make this throw OverflowException
            // rather than return a value.
            return Convert.ToInt16(o);
        }
        #endregion
    }
}
