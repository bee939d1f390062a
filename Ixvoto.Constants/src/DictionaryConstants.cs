/*
 * Declares named numeric identifiers, named after interface labels and messages, in two forms
 * inside one static class. The first form is Int16 constants that each hold a single number. The
 * second is static readonly TranslationEntry fields that each hold a pair of numbers. Most pairs
 * are written as "first,second" strings, which compiles only because TranslationEntry accepts a
 * string through an implicit conversion; two fields instead call its two-number constructor and
 * set Untranslated. The constants are fixed at compile time, while the entry fields are created
 * once, in textual order, when the class is initialized. The alias set names the enclosing
 * namespace, so set::TranslationEntry is that namespace's own TranslationEntry type.
 */
using set=Ixvoto.Constants;

namespace Ixvoto.Constants
{
    /// <summary>
    /// Because the class is static, it cannot be instantiated or inherited, and every member is
    /// reached through the class name, as in DictionaryConstants.OK. In C#, const members are
    /// static by definition, and every other member here is declared static readonly, so the class
    /// keeps no per-instance data. The class is not declared partial, so the members below are the
    /// whole class. Renaming any public member breaks every caller that refers to it by name, so
    /// names must stay as they are, spellings included.
    /// </summary>
    public static class DictionaryConstants
    {
        /// <summary>
        /// The seven day constants run from 12 to 18 in Sunday-to-Saturday order, the same order
        /// System.DayOfWeek uses with Sunday as 0. So SUNDAY_0 + (int)DayOfWeek.Wednesday gives 12
        /// + 3 = 15, which is WEDNESDAY_0. Adding two Int16 values yields int in C#, so a result
        /// computed at run time needs an explicit cast back to Int16. Renumbering or reordering
        /// these seven would change what such offset arithmetic returns.
        /// </summary>
        public const System.Int16 SUNDAY_0 = 12;
        public const System.Int16 MONDAY_0 = 13;
        public const System.Int16 TUESDAY_0 = 14;
        public const System.Int16 WEDNESDAY_0 = 15;
        public const System.Int16 THURSDAY_0 = 16;
        public const System.Int16 FRIDAY_0 = 17;
        public const System.Int16 SATURDAY_0 = 18;
        /// <summary>
        /// TIME_INTERVAL_0 is 71, while the entry field TIME_INTERVALS further down is written
        /// "0,72". The _0 suffix matches the leading 0 of that string form, and the Int16 constants
        /// hold only the second kind of number. The two are separate members with separate values,
        /// and editing one leaves the other as it is.
        /// </summary>
        public const System.Int16 TIME_INTERVAL_0 = 71;
        /// <summary>
        /// The numbers 200 to 205 show both forms sharing one run. SAVE_THIS_INFO_0 = 200 and
        /// HOME_PAGE_0 = 201 are here, ALWAYS = "0,202" is among the entry fields, NEXT_0 = 204 is
        /// here, then YEAR = "0,205". Before picking a number for a new _0 key, check both the
        /// constants and the "0,n" strings, because the compiler compares neither form against the
        /// other.
        /// </summary>
        public const System.Int16 SAVE_THIS_INFO_0 = 200;
        public const System.Int16 HOME_PAGE_0 = 201;
        /// <summary>
        /// As far as this class goes, NEXT_0 and the entry field NEXT are unrelated: one is the
        /// Int16 204, the other is the pair written "1,30241". UDP_PORTS_10 also holds 204, so an
        /// Int16 of 204 received without its group cannot be mapped back to a single name.
        /// </summary>
        public const System.Int16 NEXT_0 = 204;
        public const System.Int16 NOLINK_0 = 212;
        public const System.Int16 DEFAULT_0 = 214;
        /// <summary>
        /// ARRANGEMENT_0 = 221 sits between COLUMNS = "0,220" and HOURS = "0,222", with COLUMN =
        /// "0,219" just before, so this corner of the 0 numbering is also split across both forms.
        /// SCAN_RANGE_10 holds the same 221, under a different suffix.
        /// </summary>
        public const System.Int16 ARRANGEMENT_0 = 221;
        /// <summary>
        /// From here the constants carry the _1 suffix and start again from 1, so the numbers
        /// restart for each suffix rather than continuing the _0 values. They interleave with the
        /// "1,n" entry strings: USER_NAME_1 = 1, PASSWORD = "1,2", LOGOFF_1 = 4, LOGIN = "1,5". A
        /// gap among the constants therefore does not show that a number is free; 2 and 5 are gaps
        /// here but belong to PASSWORD and LOGIN.
        /// </summary>
        public const System.Int16 USER_NAME_1 = 1;
        public const System.Int16 LOGOFF_1 = 4;
        /// <summary>
        /// RVD_1 is 15, the same value as WEDNESDAY_0, FIND_10 and IP_ADDRESS_MANAGEMENT_12.
        /// Constants with equal values cannot be told apart at run time. A switch over an Int16
        /// with both case RVD_1 and case FIND_10 fails to compile with a duplicate case label, and
        /// a bare 15 cannot say which of the four was meant unless its group travels with it.
        /// </summary>
        public const System.Int16 RVD_1 = 15;
        public const System.Int16 SELECTION_FILTERS_1 = 20;
        public const System.Int16 DELETE_1 = 66;
        public const System.Int16 CONFIRM_DELETION_1 = 99;
        public const System.Int16 USER_INTERFACE_LANGUAGE_1 = 140;
        public const System.Int16 PLANT_IDENTIFICATION_1 = 141;
        /// <summary>
        /// ANALOG_INPUT_1 and DIGITAL_INPUT_1 (142 and 143) are distinct from the entry fields
        /// ANALOG_INPUTS = "1,282", DIGITAL_INPUTS = "1,283", ANALOG = "1,30317" and DIGITAL =
        /// "1,30318". Every one of these numbers differs, so a caller picking between the singular,
        /// plural and bare names gets a different key each time.
        /// </summary>
        public const System.Int16 ANALOG_INPUT_1 = 142;
        public const System.Int16 DIGITAL_INPUT_1 = 143;
        public const System.Int16 NETWORK_CONFIGURATIONS_1 = 155;
        public const System.Int16 GENERAL_1 = 207;
        public const System.Int16 UM_1 = 224;
        public const System.Int16 LOCATION_1 = 225;
        public const System.Int16 MIN_1 = 226;
        public const System.Int16 MAX_1 = 227;
        public const System.Int16 CONNECTED_NETWORKS_1 = 254;
        public const System.Int16 CONNECTED_CONTROLLERS_1 = 276;
        /// <summary>
        /// SELECT_ALL_1 and the entry field SELECT_ALL differ only by the suffix, yet they have
        /// different types and numbers: 303 here against "0,7" further down. The entry's leading
        /// number is 0, not 1, so the suffix of one cannot be used to predict the other.
        /// </summary>
        public const System.Int16 SELECT_ALL_1 = 303;
        public const System.Int16 EXECUTE_1 = 305;
        public const System.Int16 COMPRESSOR_1 = 349;
        public const System.Int16 FAN_1 = 350;
        public const System.Int16 SELECT_THE_DEVICE_1 = 358;
        public const System.Int16 SELECT_RESOURCES_1 = 361;
        /// <summary>
        /// This stop/start pair, 431 and 432 under _1, is separate from
        /// ACQUISITIONS_MUST_BE_STOPPED_IN_ORDER_TO_PROCEED_10 = 321 and
        /// ACQUISITIONS_MUST_BE_RUNNING_IN_ORDER_TO_PROCEED_10 = 353. Nothing in the class links
        /// the two pairs, so changing one pair leaves the other unchanged.
        /// </summary>
        public const System.Int16 IT_IS_NECESSARY_TO_STOP_DATA_ACQUISITION_1 = 431;
        public const System.Int16 IT_IS_NECESSARY_TO_START_DATA_ACQUISITION_1 = 432;
        public const System.Int16 CHART_CONF_1 = 524;
        public const System.Int16 READ_1 = 527;
        public const System.Int16 WRITE_1 = 528;
        public const System.Int16 USERNAME_AND_OR_PASSWORD_ARE_WRONG_1 = 540;
        public const System.Int16 DEFROST_1 = 548;
        public const System.Int16 NOT_PRESENT_1 = 588;
        public const System.Int16 MAXIMIZE_1 = 592;
        /// <summary>
        /// READ_1 and WRITE_1 are 527 and 528, READ_WRITE_1 is 595, and the next number in the same
        /// group, 596, belongs to the entry field READ_ONLY = "1,596". Four closely related access
        /// keys are therefore spread over two member kinds with different types.
        /// </summary>
        public const System.Int16 READ_WRITE_1 = 595;
        public const System.Int16 PORTS_1 = 673;
        public const System.Int16 ALARM_STATUS_1 = 736;
        public const System.Int16 HISTORICAL_DATA_1 = 742;
        /// <summary>
        /// WEEK_1 is 794, and the entry field DAYS_OF_THE_WEEK is written "1,794". The _1 suffix
        /// plus 794 therefore matches that entry's pair exactly, although the names differ. The
        /// interleaving seen elsewhere does not rule out the two forms landing on the same pair, so
        /// a new number must be checked against both.
        /// </summary>
        public const System.Int16 WEEK_1 = 794;
        /// <summary>
        /// MONTHLY_1 = 800 is followed in the same group by the entry fields WEEKLY = "1,801" and
        /// DAILY = "1,802", with DAY = "1,797" just below. The three period words are thus one
        /// Int16 and two TranslationEntry values, and code that handles them together has to deal
        /// with both types.
        /// </summary>
        public const System.Int16 MONTHLY_1 = 800;
        public const System.Int16 THE_OPERATION_HAS_BEEN_COMPLETED_SUCCESSFULLY_1 = 841;
        public const System.Int16 ERROR_UPLOADING_FILE_1 = 872;
        public const System.Int16 EXPORT_1 = 888;
        public const System.Int16 APPLY_TEMPLATE_1 = 937;
        public const System.Int16 SMS_ALPHABET_1 = 942;
        public const System.Int16 LEGEND_1 = 946;
        public const System.Int16 LOAD_PARAM_MAP_1 = 947;
        public const System.Int16 SAVE_PARAM_MAP_1 = 948;
        public const System.Int16 DATA_ACQUISITION_1 = 958;
        public const System.Int16 DOOR_1 = 971;
        public const System.Int16 REPLACED_1 = 983;
        /// <summary>
        /// The three periodicity keys run 987, 988 and 989 from monthly to daily, so
        /// MONTHLY_PERIODICITY_1 + 2 = 989 = DAILY_PERIODICITY_1. They are distinct from MONTHLY_1
        /// = 800 and from the WEEKLY and DAILY entries at 801 and 802, and nothing ties the two
        /// sets together.
        /// </summary>
        public const System.Int16 MONTHLY_PERIODICITY_1 = 987;
        public const System.Int16 WEEKLY_PERIODICITY_1 = 988;
        public const System.Int16 DAILY_PERIODICITY_1 = 989;
        public const System.Int16 TECHNICAL_SHEET_1 = 1003;
        public const System.Int16 SELECT_A_COMMAND_1 = 1006;
        public const System.Int16 NO_PROFILE_EXISTS_YET_PLEASE_CREATE_THE_FIRST_ONE_1 = 1008;
        public const System.Int16 MAXIMUM_NUMBER_OF_INSTRUMENTS_1 = 1015;
        public const System.Int16 PAGE_LAST_UPDATE_ON_1 = 1016;
        public const System.Int16 SOFTWARE_VERSION_1 = 1018;
        public const System.Int16 RENVORA_MESSAGE_1 = 1020;
        public const System.Int16 PLEASE_START_THE_RENVORA_APPLICATION_SERVER_1 = 1028;
        public const System.Int16 LOGIN_PROCEDURE_HAS_FAILED_1 = 1030;
        public const System.Int16 YOUR_BROWSER_DOES_NOT_SATISFY_MINIMUM_REQUIREMENTS_1 = 1035;
        public const System.Int16 YOU_CANNOT_OPEN_STANDALONE_PAGES_1 = 1036;
        public const System.Int16 INFORMATION_1 = 1054;
        public const System.Int16 VIEW_1 = 1055;
        /// <summary>
        /// DISCOVER_1 = 1056 and the entry field DISCOVER = "10,132" share a base name but differ
        /// in both group and number. Dropping or adding the suffix when editing a caller silently
        /// switches to the other key, because both compile wherever their types are accepted.
        /// </summary>
        public const System.Int16 DISCOVER_1 = 1056;
        public const System.Int16 RENVORA_APPLICATION_SERVER_PROXY_EXCEPTION_1 = 1059;
        public const System.Int16 OVERVIEW_1 = 1060;
        public const System.Int16 SYSTEM_LANGUAGE_1 = 1074;
        public const System.Int16 OPERATING_SYSTEM_1 = 1090;
        public const System.Int16 OS_VERSION_1 = 1095;
        public const System.Int16 THERE_ARE_NO_NETWORK_INTERFACES_AVAILABLE_1 = 1108;
        public const System.Int16 RESET_FILTERS_1 = 1111;
        public const System.Int16 UPGRADE_1 = 1144;
        public const System.Int16 MANDATORY_DATA_ARE_MISSING_1 = 1146;
        public const System.Int16 STEP_1 = 1147;
        public const System.Int16 GROUPS_1 = 1157;
        public const System.Int16 THERE_ARE_NO_ITEMS_1 = 1158;
        /// <summary>
        /// COPY_FROM_DEFAULT_1 through LOADING_IN_PROGRESS_1 take every number from 1169 to 1177 in
        /// order. The "1,n" entries then continue with RESOURCES = "1,1178" and DISCOVERY_RANGE =
        /// "1,1180". THE_NEW_SITE_CONFIGURATION_HAS_BEEN_SUCCESSFULLY_SAVED_1 = 1182 and
        /// CURRENT_ACQUISITION_STATUS_1 = 1183 come next, followed by EXPAND_ALL = "1,1184". This
        /// stretch of numbers is packed tightly by the two forms together.
        /// </summary>
        public const System.Int16 COPY_FROM_DEFAULT_1 = 1169;
        public const System.Int16 COPY_FROM_DEVICE_1 = 1170;
        public const System.Int16 ONLINE_ONLY_1 = 1171;
        public const System.Int16 MAINTENANCE_ONLY_1 = 1172;
        public const System.Int16 VISUAL_HELPER_1 = 1173;
        public const System.Int16 SHOW_HEADERS_1 = 1174;
        public const System.Int16 FILTER_DEVICES_1 = 1175;
        public const System.Int16 FILTER_RESOURCES_1 = 1176;
        public const System.Int16 LOADING_IN_PROGRESS_1 = 1177;
        public const System.Int16 THE_NEW_SITE_CONFIGURATION_HAS_BEEN_SUCCESSFULLY_SAVED_1 = 1182;
        public const System.Int16 CURRENT_ACQUISITION_STATUS_1 = 1183;
        public const System.Int16 TASKS_1 = 1192;
        public const System.Int16 UNCHANGED_1 = 1206;
        public const System.Int16 SOME_INFORMATION_ARE_HIDDEN_BECAUSE_OF_THE_FILTERS_WHICH_ARE_ACTUALLY_ACTIVE_1 = 1209;
        public const System.Int16 THIS_OPERATION_COULD_CHANGE_THE_SITE_CONFIGURATION_1 = 1210;
        public const System.Int16 DUPLICATE_1 = 1211;
        public const System.Int16 DESIGNER_1 = 1241;
        public const System.Int16 TEMPLATES_MANAGER_1 = 1254;
        public const System.Int16 TEMPLATE_1 = 1255;
        public const System.Int16 NOT_SUPPORTED_1 = 1256;
        public const System.Int16 FIT_TO_ELEMENT_1 = 1265;
        public const System.Int16 NETWORK_ELEMENTS_1 = 1271;
        public const System.Int16 THE_TYPED_IN_VALUE_IS_WRONG_1 = 1277;
        public const System.Int16 NETWORK_ELEMENTS_STATUS_1 = 1280;
        public const System.Int16 SELECT_AT_LEAST_ONE_DEVICE_1 = 1299;
        public const System.Int16 EDIT_PAGE_1 = 1313;
        /// <summary>
        /// DISCOVERY_RANGE_IS_INVALID_1 = 1314 and ALARM_DELAY_IS_INVALID_1 = 1315 are followed by
        /// the entry ALARM_FILTER = "1,1316" and then by INTERFACE_IDENTIFIER_1 = 1317 through
        /// SELECT_AT_LEAST_ONE_NETWORK_INTERFACE_1 = 1319. A number taken by either form at one
        /// step is skipped by the other.
        /// </summary>
        public const System.Int16 DISCOVERY_RANGE_IS_INVALID_1 = 1314;
        public const System.Int16 ALARM_DELAY_IS_INVALID_1 = 1315;
        public const System.Int16 INTERFACE_IDENTIFIER_1 = 1317;
        public const System.Int16 ELAPSED_TIME_1 = 1318;
        public const System.Int16 SELECT_AT_LEAST_ONE_NETWORK_INTERFACE_1 = 1319;
        /// <summary>
        /// RVD_FUNCTION_IS_NOT_AVAILABLE_FOR_THE_SELECTED_DEVICE_1 = 1324 is the last _1 constant
        /// in this run. The entry fields STANDARD_7_BIT, UCS2 and RUSSIAN_7_BIT take 1325 to 1327
        /// directly after it, so the next free _1 number below 30000 cannot be read off this list
        /// alone.
        /// </summary>
        public const System.Int16 RVD_FUNCTION_IS_NOT_AVAILABLE_FOR_THE_SELECTED_DEVICE_1 = 1324;
        /// <summary>
        /// Here the _10 suffix begins, again counting from low numbers. It interleaves with the
        /// "10,n" strings: OK = "10,1", then YES_10 = 2, NO_10 = 3 and RETRY_10 = 4. As with the
        /// other groups, the Int16 holds only the second number, so YES_10 equals the value of the
        /// _0 and _1 constants that also hold 2, if any are added.
        /// </summary>
        public const System.Int16 YES_10 = 2;
        public const System.Int16 NO_10 = 3;
        public const System.Int16 RETRY_10 = 4;
        public const System.Int16 SHOW_USERS_10 = 11;
        public const System.Int16 FIND_10 = 15;
        public const System.Int16 OPEN_MENU_10 = 18;
        public const System.Int16 EXIT_10 = 20;
        public const System.Int16 SHOW_CHANGE_LANGUAGE_10 = 21;
        public const System.Int16 FILTER_DATA_10 = 22;
        public const System.Int16 SHOW_REALTIME_VIEW_10 = 26;
        public const System.Int16 SHOW_REALTIME_ALARMS_10 = 27;
        public const System.Int16 CHANGE_LANGUAGE_10 = 31;
        public const System.Int16 CHANGE_10 = 33;
        public const System.Int16 LANGUAGE_CHANGED_TO_10 = 34;
        public const System.Int16 EXECUTION_SUCCEEDED_10 = 35;
        public const System.Int16 DEVICE_RESOURCE_10 = 41;
        public const System.Int16 SET_RESOURCES_FILTER_10 = 44;
        public const System.Int16 VIEW_PREFERRED_10 = 49;
        public const System.Int16 SAVE_PREFERRED_10 = 50;
        public const System.Int16 USER_DISABLED_10 = 55;
        public const System.Int16 GENERIC_ERROR_10 = 56;
        public const System.Int16 NO_SESSION_AVAILABLE_10 = 57;
        public const System.Int16 WRONG_USERNAME_10 = 58;
        public const System.Int16 WRONG_PASSWORD_10 = 59;
        /// <summary>
        /// LOGIN_SUCCEDED_10 keeps the spelling in its name; callers refer to it that way.
        /// WRONG_USERNAME_10 = 58, WRONG_PASSWORD_10 = 59 and LOGIN_SUCCEDED_10 = 60 are
        /// consecutive. USERNAME_AND_OR_PASSWORD_ARE_WRONG_1 = 540 and LOGIN_PROCEDURE_HAS_FAILED_1
        /// = 1030 are separate keys under another suffix.
        /// </summary>
        public const System.Int16 LOGIN_SUCCEDED_10 = 60;
        public const System.Int16 CURRENT_USER_10 = 61;
        public const System.Int16 LOGOUT_USER_10 = 62;
        public const System.Int16 LOGGED_ON_10 = 63;
        public const System.Int16 DISABLED_10 = 73;
        public const System.Int16 ACQUISITION_NOT_RUNNING_10 = 76;
        public const System.Int16 SET_ALARMS_FILTER_10 = 81;
        public const System.Int16 DEVICE_ALARM_10 = 85;
        public const System.Int16 INCLUDE_SUPPRESSED_ALARMS_TOO_10 = 86;
        public const System.Int16 SUCCESSFUL_10 = 94;
        public const System.Int16 MISSING_ARGUMENTS_10 = 96;
        /// <summary>
        /// UDP_PORTS_10 = 204 and COM_PORT_10 = 205 are followed in the same numbering by the entry
        /// fields FIELDBUS = "10,206", COM_INTERFACE = "10,207" and LAN_ADAPTER = "10,208". A
        /// reader looking for every key around 204 to 208 has to search both the constants and the
        /// strings.
        /// </summary>
        public const System.Int16 UDP_PORTS_10 = 204;
        public const System.Int16 COM_PORT_10 = 205;
        public const System.Int16 DELAY_10 = 216;
        public const System.Int16 TEST_10 = 219;
        public const System.Int16 SCAN_RANGE_10 = 221;
        public const System.Int16 AVAILABLE_INTERFACES_10 = 223;
        public const System.Int16 STOP_SCANNING_10 = 228;
        public const System.Int16 START_SCAN_10 = 229;
        public const System.Int16 FOUND_DEVICES_10 = 230;
        public const System.Int16 FOUND_RESOURCES_10 = 231;
        public const System.Int16 EDIT_GROUP_10 = 251;
        public const System.Int16 EDIT_USER_10 = 254;
        public const System.Int16 SHOW_GROUPS_10 = 258;
        public const System.Int16 CHANGE_PASSWORD_10 = 260;
        public const System.Int16 CANNOT_ALTER_ADMINISTRATORS_GROUP_10 = 262;
        public const System.Int16 CANNOT_ALTER_ADMINISTRATOR_USER_10 = 263;
        public const System.Int16 ONLY_ONE_DEFAULT_ADMINISTRATOR_USER_ALLOWED_10 = 264;
        public const System.Int16 ONLY_ONE_DEFAULT_ADMINISTRATORS_GROUP_ALLOWED_10 = 265;
        public const System.Int16 TOTAL_ROWS_X_COLUMNS_10 = 275;
        public const System.Int16 RECENT_INTERVAL_10 = 277;
        public const System.Int16 FROM_TO_10 = 278;
        /// <summary>
        /// FILTER_10 = 280 and the entry FILTER = "10,31017" share both the base name and the group
        /// number 10 but hold different second numbers. Here even a matching suffix does not make
        /// the two equivalent, and each needs its own edit.
        /// </summary>
        public const System.Int16 FILTER_10 = 280;
        public const System.Int16 DELETE_SELECTED_PROFILE_10 = 284;
        public const System.Int16 ABSOLUTE_10 = 286;
        public const System.Int16 SAVE_PROFILE_WITH_NAME_10 = 287;
        public const System.Int16 TOTAL_ROWS_10 = 289;
        public const System.Int16 SHOW_SUPPRESSED_TOO_10 = 290;
        public const System.Int16 DURATION_10 = 291;
        public const System.Int16 COMPUTE_10 = 298;
        public const System.Int16 INTERFACE_BEING_REMOVED_10 = 304;
        public const System.Int16 PERMISSIONS_SAVED_FOR_GROUP_X_10 = 307;
        public const System.Int16 SET_PERMISSIONS_10 = 308;
        public const System.Int16 USER_PASSWORD_HAS_BEEN_CHANGED_TO_DEFAULT_10 = 310;
        public const System.Int16 USER_X_BELONGS_NOW_TO_GROUP_Y_10 = 311;
        public const System.Int16 GROUP_CHANGE_10 = 312;
        public const System.Int16 GROUP_UNCHANGED_FOR_USER_X_10 = 313;
        public const System.Int16 INVALID_PROFILE_INTERVAL_10 = 316;
        public const System.Int16 INTERVAL_WILL_BE_SET_TO_LAST_DAY_10 = 317;
        public const System.Int16 FAMILY_10 = 319;
        public const System.Int16 ACQUISITIONS_MUST_BE_STOPPED_IN_ORDER_TO_PROCEED_10 = 321;
        public const System.Int16 CONFIGURATION_SUCCESSFULLY_SAVED_10 = 323;
        public const System.Int16 INTERFACE_SUCCESSFULLY_TESTED_10 = 324;
        public const System.Int16 TEST_INTERFACE_10 = 325;
        public const System.Int16 ERROR_TESTING_INTERFACE_10 = 326;
        public const System.Int16 ADD_INTERFACE_10 = 327;
        public const System.Int16 INTERFACE_UNAVAILABLE_10 = 328;
        public const System.Int16 INTERFACE_SUCCESSFULLY_ADDED_10 = 329;
        public const System.Int16 ERROR_ADDING_INTERFACE_10 = 330;
        public const System.Int16 UNDEFINED_ERROR_ADDING_INTERFACE_10 = 331;
        public const System.Int16 INTERFACE_REMOVED_10 = 333;
        public const System.Int16 INTERFACE_NOT_REMOVED_10 = 334;
        public const System.Int16 USER_PASSWORD_CHANGED_10 = 337;
        public const System.Int16 NEW_AND_CONFIRMED_PASSWORD_MISMATCH_10 = 340;
        public const System.Int16 USER_NOT_LOGGED_IN_10 = 341;
        public const System.Int16 PREFERRED_RESOURCES_DEVICES_HAS_BEEN_SAVED_10 = 373;
        public const System.Int16 ACCESS_DENIED_10 = 374;
        public const System.Int16 FORCE_LOGOUT_10 = 375;
        /// <summary>
        /// NO_OR_TOO_MUCH_DATA_TO_SHOW_10 = 342 is declared after values up to 375. Constants have
        /// no initialization order, and each use is replaced by its value at compile time, so
        /// declaration position has no effect. Changing a const value, however, takes effect in
        /// other assemblies only after they are rebuilt.
        /// </summary>
        public const System.Int16 NO_OR_TOO_MUCH_DATA_TO_SHOW_10 = 342;
        public const System.Int16 ACQUISITIONS_ARE_STARTING_10 = 344;
        public const System.Int16 ACQUISITIONS_ARE_STOPPING_10 = 345;
        public const System.Int16 FILE_TO_BE_LOADED_10 = 347;
        public const System.Int16 NETWORK_NAMING_FILE_LOADING_FAILED_10 = 349;
        public const System.Int16 ACQUISITIONS_MUST_BE_RUNNING_IN_ORDER_TO_PROCEED_10 = 353;
        public const System.Int16 INTERFACE_TEST_IN_PROGRESS_10 = 354;
        public const System.Int16 MENU_ROOT_BREADCRUMBS_10 = 355;
        public const System.Int16 MENU_YOU_ARE_HERE_10 = 356;
        public const System.Int16 INTERFACE_SUCCESSFULLY_CHANGED_10 = 357;
        public const System.Int16 CHANGES_WILL_APPLY_RESTARTING_ACQUISITION_10 = 358;
        public const System.Int16 ERROR_EDITING_INTERFACE_10 = 359;
        public const System.Int16 ANOTHER_INTERFACE_WITH_THE_GIVEN_SETTINGS_IS_ALREADY_DEFINED_10 = 360;
        /// <summary>
        /// TEST_CONNECTION_WORKS_FOR_LAN_ADAPTER_ONLY_10 = 362 and TEST_ONLY_FOR_LAN_ADAPTER_1 =
        /// 30054 are two independent keys with different suffixes and numbers. Changing the wording
        /// behind one has no effect on the other.
        /// </summary>
        public const System.Int16 TEST_CONNECTION_WORKS_FOR_LAN_ADAPTER_ONLY_10 = 362;
        public const System.Int16 ERROR_REMOVING_INTERFACE_10 = 363;
        public const System.Int16 YOU_HAVENT_THE_REQUIRED_PERMISSIONS_TO_ACCESS_FUNCTION_10 = 366;
        public const System.Int16 FUNCTION_IS_CURRENTLY_BLOCKED_BY_ACTORS_10 = 367;
        public const System.Int16 FUNCTION_IS_CURRENTLY_DISABLED_10 = 368;
        public const System.Int16 SAVING_CONFIGURATION_10 = 369;
        public const System.Int16 NO_REACHABLE_INTERFACE_HAS_BEEN_FOUND_10 = 370;
        public const System.Int16 UPDATING_CONFIGURATION_10 = 371;
        public const System.Int16 SAVING_10 = 372;
        public const System.Int16 INTERVAL_SUCCESSFULLY_SAVED_10 = 397;
        public const System.Int16 UNDEFINED_ERROR_SAVING_INTERVAL_10 = 398;
        public const System.Int16 ERROR_SAVING_INTERVAL_10 = 399;
        public const System.Int16 SYSTEM_REBOOT_WARNING_10 = 406;
        public const System.Int16 SYSTEM_UPGRADE_WARNING_10 = 407;
        public const System.Int16 PLANT_NAME_SUCCESSFULLY_SET_10 = 408;
        public const System.Int16 UNDEFINED_ERROR_UPDATING_DATA_10 = 409;
        public const System.Int16 REGISTRATION_PERIOD_SUCCESSFULLY_SET_10 = 410;
        public const System.Int16 IP_SETTINGS_SUCCESSFULLY_SET_10 = 411;
        public const System.Int16 CSV_FILE_WAS_CORRECTLY_SAVED_10 = 413;
        public const System.Int16 ERRORS_WHILE_SAVING_CSV_FILE_10 = 414;
        public const System.Int16 APPLY_CHANGES_QUESTION_10 = 416;
        public const System.Int16 THERE_ARE_UNSAVED_CHANGES_DO_YOU_WANT_TO_SAVE_THEM_10 = 418;
        public const System.Int16 ATTUNING_TO_NEW_SITE_CONFIGURATION_10 = 419;
        public const System.Int16 NO_PREFERRED_DEVICES_RESOURCES_SELECTED_10 = 420;
        public const System.Int16 NO_ACTIVE_ALARMS_10 = 421;
        public const System.Int16 FILE_SAVE_AS_10 = 422;
        /// <summary>
        /// CREATE_NEW_FOLDER_10 = 424 is directly followed in the 10 numbering by
        /// UNCONSISTENT_SYSTEM_TIME, which is built with the constructor arguments 10 and 425. The
        /// numbers passed to the constructor therefore share the same run as the constants and the
        /// "10,n" strings.
        /// </summary>
        public const System.Int16 FILE_ALREADY_EXISTS_OVERWRITE_10 = 423;
        public const System.Int16 CREATE_NEW_FOLDER_10 = 424;
        public const System.Int16 INTERVAL_TYPE_10 = 512;
        public const System.Int16 SELECT_AN_INTERVAL_TYPE_10 = 513;
        public const System.Int16 INTERVAL_10 = 520;
        /// <summary>
        /// The _12 constants again start low: IP_ADDRESS_MANAGEMENT_12 = 15 through
        /// NUMBER_OF_RECORDS_TO_SHOW_12 = 38. They interleave with the "12,n" entries, for example
        /// UNDERSAMPLING = "12,36", SHOW_ANALOGS_ONLY_12 = 37, NUMBER_OF_RECORDS_TO_SHOW_12 = 38
        /// and NOT_APPLICABLE = "12,40".
        /// </summary>
        public const System.Int16 IP_ADDRESS_MANAGEMENT_12 = 15;
        public const System.Int16 UPGRADE_LANGUAGES_12 = 18;
        public const System.Int16 USER_GROUP_MANAGEMENT_12 = 19;
        public const System.Int16 NETWORK_DISCOVERY_12 = 20;
        public const System.Int16 START_STOP_ACQUISITIONS_12 = 21;
        public const System.Int16 INCONSITENT_DATA_ACQUISITION_STATUS_COMPUTATION_12 = 25;
        public const System.Int16 SHOW_ANALOGS_ONLY_12 = 37;
        public const System.Int16 NUMBER_OF_RECORDS_TO_SHOW_12 = 38;
        /// <summary>
        /// The _10 constants jump to 11000 and 11002 here, and the run resumes below at 11005. The
        /// numbers between are taken by the entry RESOURCE = "10,11003", and
        /// INVALID_OR_MISSING_SETTINGS = "10,11012" follows directly after
        /// USER_GROUP_IS_NOT_EMPTY_10 = 11011.
        /// </summary>
        public const System.Int16 INVALID_RESOURCE_TYPE_CODE_PATTERN_10 = 11000;
        public const System.Int16 UNEXISTENT_IDENTIFICATION_KEY_10 = 11002;
        /// <summary>
        /// A second _1 run starts at 30015 and interleaves with the "1,300xx" entries further down.
        /// Examples are ALIAS = "1,30034", SHORT_DESCRIPTION = "1,30041" and THERE_ARE_ERRORS =
        /// "1,30047". UNCHECKED_VALUES_1 = 30042 is declared before EMPTY_VALUES_1 = 30018, so this
        /// run is not in numeric order.
        /// </summary>
        public const System.Int16 SELECTED_DEVICE_1 = 30015;
        public const System.Int16 FILTER_PARAMETERS_1 = 30016;
        public const System.Int16 CHECKED_VALUES_1 = 30017;
        public const System.Int16 UNCHECKED_VALUES_1 = 30042;
        public const System.Int16 EMPTY_VALUES_1 = 30018;
        public const System.Int16 FILLED_VALUES_1 = 30019;
        /// <summary>
        /// VALID_VALUES_1 is typed int, not Int16, so it is an int wherever it appears. Its value
        /// 30052 fits the Int16 range, so C# still converts this constant implicitly when an Int16
        /// is expected. In arithmetic or in overload resolution, however, it picks int overloads.
        /// </summary>
        public const int VALID_VALUES_1 = 30052;
        public const System.Int16 ERROR_VALUES_1 = 30043;
        public const System.Int16 USER_VALUE_1 = 30027;
        public const System.Int16 FALSE_10 = 30044;
        public const System.Int16 TRUE_10 = 30045;
        public const System.Int16 SELECT_A_FILE_1 = 30046;
        public const System.Int16 INVALID_OR_MISSING_DATA_1 = 30055;
        public const System.Int16 MANAGE_INTERFACES_1 = 30053;
        public const System.Int16 TEST_ONLY_FOR_LAN_ADAPTER_1 = 30054;
        public const System.Int16 CONTROL_1 = 30063;
        public const System.Int16 MANAGE_1 = 30064;
        public const System.Int16 DATA_ARCHIVE_1 = 30065;
        /// <summary>
        /// ONE_DAY_1 to THREE_MONTHS_1 are consecutive from 30070 to 30073, so ONE_DAY_1 + 3 =
        /// 30073 = THREE_MONTHS_1. The result of the sum is an int and needs a cast to become an
        /// Int16 again outside a constant expression. YEAR_TO_DATE_1 = 30114 sits apart from this
        /// run.
        /// </summary>
        public const System.Int16 ONE_DAY_1 = 30070;
        public const System.Int16 ONE_WEEK_1 = 30071;
        public const System.Int16 ONE_MONTH_1 = 30072;
        public const System.Int16 THREE_MONTHS_1 = 30073;
        public const System.Int16 NETWORKING_1 = 30075;
        /// <summary>
        /// YYYY_MM_DD_1 and HH_MM_1 are Int16 numbers (30076 and 30077), not date or time pattern
        /// strings, so they cannot be passed as a format string. HH_MM_SS is a separate
        /// TranslationEntry field written "1,30120".
        /// </summary>
        public const System.Int16 YYYY_MM_DD_1 = 30076;
        public const System.Int16 HH_MM_1 = 30077;
        public const System.Int16 DNS_1 = 30078;
        /// <summary>
        /// These IP and DNS keys, 30079 to 30084, are separate from the "10,n" entries PROVIDED_IP
        /// = "10,165" through ALTERNATIVE_DNS = "10,172". Two sets of keys exist for similar
        /// settings, in different groups and in different member kinds.
        /// </summary>
        public const System.Int16 OBTAIN_AN_IP_ADDRESS_AUTOMATICALLY_1 = 30079;
        public const System.Int16 USE_THE_FOLLOWING_IP_ADDRESS_1 = 30080;
        public const System.Int16 OBTAIN_DNS_SERVER_ADDRESS_AUTOMATICALLY_1 = 30081;
        public const System.Int16 USE_THE_FOLLOWING_DNS_SERVER_ADDRESSES_1 = 30082;
        public const System.Int16 PREFERRED_DNS_SERVER_1 = 30083;
        public const System.Int16 ALTERNATE_DNS_SERVER_1 = 30084;
        public const System.Int16 APPLICATION_1 = 30087;
        public const System.Int16 USE_CLIENT_DATE_1 = 30088;
        public const System.Int16 NO_IP_CONFIGURATION_FOUND_1 = 30089;
        public const System.Int16 INVALID_IP_CONFIGURATION_1 = 30090;
        public const System.Int16 WAITING_FOR_REDIRECTING_TO_FORMAT_1 = 30091;
        public const System.Int16 MAXIMUM_CAPACITY_1 = 30095;
        public const System.Int16 CIRCULARITY_DEDICATED_SECTION_SIZE_1 = 30096;
        public const System.Int16 MOST_RECENT_ARCHIVE_RENEWAL_DATE_1 = 30097;
        public const System.Int16 INTEGRATED_1 = 30099;
        public const System.Int16 ARCHIVE_REGISTRATION_PERIOD_1 = 30100;
        public const System.Int16 FILL_PERCENTAGE_1 = 30101;
        public const System.Int16 LEFT_REGISTRATION_TIME_1 = 30102;
        public const System.Int16 OLDEST_DATA_1 = 30103;
        public const System.Int16 BACKUP_ALTERNATIVE_1 = 30105;
        public const System.Int16 NEVER_ACCOMPLISHED_1 = 30106;
        public const System.Int16 AT_NEXT_REBOOT_1 = 30107;
        public const System.Int16 SETTING_PARAMETER_1 = 30108;
        public const System.Int16 SETTING_PARAMETER_CURRENT_VALUE_1 = 30109;
        public const System.Int16 SETTING_PARAMETER_VALUE_PROJECTION_AFTER_REBOOT_1 = 30110;
        public const System.Int16 SD_CARD_1 = 30111;
        public const System.Int16 YEAR_TO_DATE_1 = 30114;
        public const System.Int16 ZOOM_1 = 30116;
        public const System.Int16 EXPORT_IMAGE_1 = 30118;
        public const System.Int16 PRINT_IMAGE_1 = 30119;
        public const System.Int16 COPY_TO_1 = 30224;
        public const System.Int16 CLEAR_ALL_1 = 30225;
        /// <summary>
        /// CHOOSE_PARAMETER_1 = 30227 is the largest value among the Int16 constants. Int16 holds
        /// at most 32767, so a new constant above that would fail to compile. The second numbers in
        /// the entry strings, such as "10,31000", are text here and are not limited by this
        /// declaration.
        /// </summary>
        public const System.Int16 CHOOSE_PARAMETER_1 = 30227;
        /// <summary>
        /// The _10 run at 11005 to 11011 is declared after the 30000s. Because these are consts,
        /// their position has no effect at run time. Together with 11000 and 11002 above, they
        /// leave 11001, 11003 and 11004 unassigned among the _10 constants, and 11003 is taken by
        /// the entry RESOURCE.
        /// </summary>
        public const System.Int16 NO_FIELD_WAS_MODIFIED_10 = 11005;
        public const System.Int16 FOLLOWING_FIELDS_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATORS_GORUP_10 = 11006;
        public const System.Int16 FOLLOWING_FIELDS_HAVE_BEEN_UPDATED_CORRECTLY_THESE_ONES_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATORS_GROUP_10 = 11007;
        public const System.Int16 FOLLOWING_FIELDS_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATOR_USER_10 = 11008;
        public const System.Int16 FOLLOWING_FIELDS_HAVE_BEEN_UPDATED_CORRECTLY_THESE_ONES_CANNOT_BE_ALTERED_FOR_THE_ADMINISTRATOR_USER_10 = 11009;
        public const System.Int16 USER_GROUP_CANT_BE_REMOVED_10 = 11010;
        public const System.Int16 USER_GROUP_IS_NOT_EMPTY_10 = 11011;

        /// <summary>
        /// Each of the entry fields below is static readonly. It is assigned once, during type
        /// initialization, in textual order, and unlike a const it is read at run time, so changing
        /// it needs no rebuild of callers. A string such as "0,1" is turned into a TranslationEntry
        /// by that type's implicit conversion. If the conversion throws for any one literal, the
        /// type initializer fails, and every later use of DictionaryConstants throws
        /// TypeInitializationException, the constants excepted.
        /// </summary>
        public static readonly set::TranslationEntry CANCEL = "0,1";
        public static readonly set::TranslationEntry BACK = "0,3";
        public static readonly set::TranslationEntry SAVE = "0,4";
        public static readonly set::TranslationEntry PRINT = "0,5";
        public static readonly set::TranslationEntry UNSELECT_ALL = "0,8";
        /// <summary>
        /// SELECT_ALL = "0,7" is declared after UNSELECT_ALL = "0,8". No initializer here refers to
        /// another field, so the order of these lines changes no value, and fields can be moved or
        /// added anywhere in the class.
        /// </summary>
        public static readonly set::TranslationEntry SELECT_ALL = "0,7";
        public static readonly set::TranslationEntry EDIT = "0,34";
        public static readonly set::TranslationEntry DATABASE = "0,42";
        /// <summary>
        /// FROM uses group 0 while TO below is written "1,297", so two words used as a pair can
        /// come from different groups. FROM_TO_10 = 278 and the "10,534" to "10,539" FROM_TO format
        /// entries are further separate keys.
        /// </summary>
        public static readonly set::TranslationEntry FROM = "0,56";
        public static readonly set::TranslationEntry TIME_INTERVALS = "0,72";
        public static readonly set::TranslationEntry ACTIVE = "0,79";
        public static readonly set::TranslationEntry INACTIVE = "0,80";
        public static readonly set::TranslationEntry ON = "0,81";
        /// <summary>
        /// OFF is "0,82" and ACTIVE_PLURAL is "10,82". The second number alone does not identify an
        /// entry, and only the pair does. ACTIVE and INACTIVE ("0,79", "0,80"), ON and OFF, and
        /// START and END ("0,83", "0,84") form consecutive pairs.
        /// </summary>
        public static readonly set::TranslationEntry OFF = "0,82";
        public static readonly set::TranslationEntry START = "0,83";
        public static readonly set::TranslationEntry END = "0,84";
        public static readonly set::TranslationEntry TYPE = "0,93";
        public static readonly set::TranslationEntry ALWAYS = "0,202";
        public static readonly set::TranslationEntry YEAR = "0,205";
        public static readonly set::TranslationEntry MONTH = "0,206";
        public static readonly set::TranslationEntry COLUMN = "0,219";
        public static readonly set::TranslationEntry COLUMNS = "0,220";
        public static readonly set::TranslationEntry HOURS = "0,222";
        public static readonly set::TranslationEntry DAYS = "0,223";
        /// <summary>
        /// The "1,n" entries from here on are mostly in ascending order up to "1,1392" and fill
        /// numbers left free by the _1 constants above. This gives a worked check for a new "1,n"
        /// pair: search both the _1 suffix and the "1, prefix for the chosen number.
        /// </summary>
        public static readonly set::TranslationEntry PASSWORD = "1,2";
        public static readonly set::TranslationEntry LOGIN = "1,5";
        public static readonly set::TranslationEntry LAYOUT = "1,7";
        public static readonly set::TranslationEntry REAL_TIME_TABLE = "1,8";
        public static readonly set::TranslationEntry HISTORICAL_TABLE = "1,9";
        public static readonly set::TranslationEntry HISTORICAL_CHART = "1,13";
        public static readonly set::TranslationEntry COMMANDS = "1,14";
        public static readonly set::TranslationEntry NETWORK = "1,47";
        public static readonly set::TranslationEntry ADD = "1,65";
        public static readonly set::TranslationEntry GROUP = "1,86";
        public static readonly set::TranslationEntry ENABLED = "1,102";
        public static readonly set::TranslationEntry ACTIVE_ALARMS = "1,146";
        public static readonly set::TranslationEntry ADDRESS = "1,176";
        public static readonly set::TranslationEntry LAST_HOUR = "1,178";
        public static readonly set::TranslationEntry LAST_DAY = "1,179";
        public static readonly set::TranslationEntry DATE_AND_TIME = "1,193";
        public static readonly set::TranslationEntry NAME = "1,196";
        public static readonly set::TranslationEntry TELEPHONE_NUMBER = "1,199";
        public static readonly set::TranslationEntry HORIZONTAL = "1,250";
        public static readonly set::TranslationEntry VERSION = "1,260";
        public static readonly set::TranslationEntry ALARM = "1,263";
        public static readonly set::TranslationEntry ANALOG_INPUTS = "1,282";
        public static readonly set::TranslationEntry DIGITAL_INPUTS = "1,283";
        public static readonly set::TranslationEntry PORT = "1,288";
        public static readonly set::TranslationEntry INTERFACE = "1,289";
        public static readonly set::TranslationEntry TO = "1,297";
        public static readonly set::TranslationEntry DEVICES = "1,302";
        public static readonly set::TranslationEntry MODEL = "1,307";
        public static readonly set::TranslationEntry FONT_SETTINGS = "1,315";
        public static readonly set::TranslationEntry HEIGHT = "1,321";
        public static readonly set::TranslationEntry WIDTH = "1,322";
        public static readonly set::TranslationEntry IMAGE_FILE = "1,333";
        public static readonly set::TranslationEntry READ_PARAMETERS = "1,345";
        public static readonly set::TranslationEntry TEXT_COLOR = "1,357";
        public static readonly set::TranslationEntry LAYOUT_PAGES = "1,365";
        public static readonly set::TranslationEntry SIZE = "1,367";
        public static readonly set::TranslationEntry ANALOG_INDICATOR = "1,371";
        public static readonly set::TranslationEntry DYNAMIC_IMAGE = "1,373";
        public static readonly set::TranslationEntry IMAGE = "1,374";
        public static readonly set::TranslationEntry DYNAMIC_LABEL = "1,376";
        public static readonly set::TranslationEntry FILE_NAME = "1,384";
        public static readonly set::TranslationEntry LABEL = "1,392";
        /// <summary>
        /// LABEL_PARAM_FILTER = "1,1205" is declared between LABEL at 392 and VALUE at 393, away
        /// from the other 1200s. Declaration order does not need to follow the numbers.
        /// </summary>
        public static readonly set::TranslationEntry LABEL_PARAM_FILTER = "1,1205";
        public static readonly set::TranslationEntry VALUE = "1,393";
        public static readonly set::TranslationEntry UNIT = "1,397";
        public static readonly set::TranslationEntry SELECT = "1,398";
        /// <summary>
        /// CONFIRM_DELETION_OF_X = "1,435", the Int16 CONFIRM_DELETION_1 = 99 and CONFIRM =
        /// "1,1194" are three separate keys in the same group. The _OF_X ending is only part of the
        /// name, and this class supplies no argument for it.
        /// </summary>
        public static readonly set::TranslationEntry CONFIRM_DELETION_OF_X = "1,435";
        public static readonly set::TranslationEntry DATE = "1,445";
        public static readonly set::TranslationEntry DATE_TIME = "1,451";
        public static readonly set::TranslationEntry ALARM_CATEGORY = "1,454";
        public static readonly set::TranslationEntry CODE = "1,455";
        public static readonly set::TranslationEntry RUNNING = "1,465";
        public static readonly set::TranslationEntry ID = "1,477";
        public static readonly set::TranslationEntry DESCRIPTION = "1,480";
        public static readonly set::TranslationEntry PARAMETERS = "1,503";
        public static readonly set::TranslationEntry APPLY = "1,516";
        public static readonly set::TranslationEntry OPEN = "1,530";
        public static readonly set::TranslationEntry CONNECT = "1,532";
        public static readonly set::TranslationEntry PREVIEW = "1,537";
        public static readonly set::TranslationEntry MINUTES = "1,554";
        public static readonly set::TranslationEntry DETAILS = "1,556";
        public static readonly set::TranslationEntry MESSAGE = "1,574";
        public static readonly set::TranslationEntry SMS = "1,579";
        public static readonly set::TranslationEntry READ_ONLY = "1,596";
        public static readonly set::TranslationEntry FILLING_COLOR = "1,620";
        public static readonly set::TranslationEntry BACKGROUND_COLOR = "1,621";
        public static readonly set::TranslationEntry SITE = "1,637";
        public static readonly set::TranslationEntry DONE = "1,638";
        public static readonly set::TranslationEntry NOT_AVAILABLE = "1,639";
        public static readonly set::TranslationEntry ERROR = "1,640";
        public static readonly set::TranslationEntry ALL = "1,728";
        public static readonly set::TranslationEntry DAYS_OF_THE_WEEK = "1,794";
        public static readonly set::TranslationEntry DAY = "1,797";
        public static readonly set::TranslationEntry WEEKLY = "1,801";
        public static readonly set::TranslationEntry DAILY = "1,802";
        public static readonly set::TranslationEntry THE_OPERATION_HAS_FAILED = "1,843";
        public static readonly set::TranslationEntry NEW = "1,882";
        public static readonly set::TranslationEntry PROFILE = "1,884";
        public static readonly set::TranslationEntry ALARM_NOTE = "1,890";
        public static readonly set::TranslationEntry EMAIL_SENDER_ADDRESS = "1,911";
        public static readonly set::TranslationEntry ACTIVITY_LOGGING = "1,950";
        public static readonly set::TranslationEntry START_RUN = "1,968";
        public static readonly set::TranslationEntry STOP = "1,969";
        /// <summary>
        /// NOT_DETECTED_MALE = "1,985" and NOT_DETECTED_FEMALE = "10,225" differ in both group and
        /// number. Choosing between them is up to the caller, because nothing here selects one form
        /// over the other.
        /// </summary>
        public static readonly set::TranslationEntry NOT_DETECTED_MALE = "1,985";
        /// <summary>
        /// LAST_TWO_HOURS and LAST_THREE_HOURS are 996 and 997, then LAST_SIX_HOURS to
        /// LAST_TWO_DAYS run 1000 to 1002. LAST_HOUR = "1,178" and LAST_DAY = "1,179" are far from
        /// them, so the spacing of numbers does not follow the spacing of durations.
        /// </summary>
        public static readonly set::TranslationEntry LAST_TWO_HOURS = "1,996";
        public static readonly set::TranslationEntry LAST_THREE_HOURS = "1,997";
        public static readonly set::TranslationEntry LAST_SIX_HOURS = "1,1000";
        public static readonly set::TranslationEntry LAST_TWELVE_HOURS = "1,1001";
        public static readonly set::TranslationEntry LAST_TWO_DAYS = "1,1002";
        public static readonly set::TranslationEntry NO_ALARMS = "1,1011";
        public static readonly set::TranslationEntry CONFIRMED_ALARMS = "1,1012";
        public static readonly set::TranslationEntry UNKNOWN = "1,1013";
        public static readonly set::TranslationEntry NOT_RUNNING = "1,1014";
        public static readonly set::TranslationEntry RESULT = "1,1022";
        public static readonly set::TranslationEntry AN_ERROR_HAS_OCCURRED = "1,1025";
        public static readonly set::TranslationEntry PROTOCOL = "1,1026";
        public static readonly set::TranslationEntry ALARM_DETAILS = "1,1033";
        public static readonly set::TranslationEntry COMPUTER = "1,1040";
        public static readonly set::TranslationEntry STATE = "1,1043";
        public static readonly set::TranslationEntry NONE = "1,1061";
        public static readonly set::TranslationEntry UNEXPECTED = "1,1062";
        public static readonly set::TranslationEntry NOT_COMPUTABLE = "1,1063";
        public static readonly set::TranslationEntry REAL_TIME_ALARMS = "1,1064";
        public static readonly set::TranslationEntry TEST_UTILITY = "1,1101";
        public static readonly set::TranslationEntry IP_ADDRESS = "1,1120";
        public static readonly set::TranslationEntry SECONDS = "1,1121";
        public static readonly set::TranslationEntry RESTORE = "1,1131";
        public static readonly set::TranslationEntry UNEXPECTED_SYSTEM_STATUS = "1,1168";
        public static readonly set::TranslationEntry RESOURCES = "1,1178";
        public static readonly set::TranslationEntry DISCOVERY_RANGE = "1,1180";
        public static readonly set::TranslationEntry EXPAND_ALL = "1,1184";
        public static readonly set::TranslationEntry COLLAPSE_ALL = "1,1185";
        public static readonly set::TranslationEntry RESOURCE_CODE = "1,1186";
        public static readonly set::TranslationEntry DELAY_MINUTES = "1,1187";
        public static readonly set::TranslationEntry CONFIRM = "1,1194";
        public static readonly set::TranslationEntry EMAIL_ADDRESS = "1,1208";
        public static readonly set::TranslationEntry ERRORS = "1,1258";
        public static readonly set::TranslationEntry RECIPIENT_CANNOT_BE_DELETED_BECAUSE_THERE_ARE_ALARM_CATEGORIES_LINKED_TO_IT = "1,1305";
        public static readonly set::TranslationEntry ALARM_FILTER = "1,1316";
        /// <summary>
        /// STANDARD_7_BIT, UCS2 and RUSSIAN_7_BIT take 1325 to 1327. Only the entry form covers
        /// them, while SMS_ALPHABET_1 = 942 is an Int16 constant.
        /// </summary>
        public static readonly set::TranslationEntry STANDARD_7_BIT = "1,1325";
        public static readonly set::TranslationEntry UCS2 = "1,1326";
        public static readonly set::TranslationEntry RUSSIAN_7_BIT = "1,1327";
        public static readonly set::TranslationEntry EMAIL_SERVER_ADDRESS = "1,1328";
        public static readonly set::TranslationEntry EMAIL_SERVER_PORT = "1,1329";
        public static readonly set::TranslationEntry EMAIL_ACCOUNT_NAME = "1,1330";
        public static readonly set::TranslationEntry EMAIL_ACCOUNT_PASSWORD = "1,1331";
        public static readonly set::TranslationEntry IS_EMAIL_ACCOUNT_AUTHENTICATION_REQUIRED = "1,1332";
        public static readonly set::TranslationEntry LEVEL = "1,1333";
        public static readonly set::TranslationEntry ESCALATE = "1,1334";
        public static readonly set::TranslationEntry OPENED = "1,1335";
        public static readonly set::TranslationEntry CLOSED = "1,1336";
        public static readonly set::TranslationEntry CURRENTLY_FORMAT = "1,1337";
        public static readonly set::TranslationEntry EMAIL_CLIENT_ID = "1,1338";
        public static readonly set::TranslationEntry ERROR_ROUTER_TIMEOUT = "1,1339";
        public static readonly set::TranslationEntry COPY_SENDER_ADDRESS = "1,1340";
        public static readonly set::TranslationEntry IP = "1,1341";
        public static readonly set::TranslationEntry CURRENT_ACTION_HAS_MISSING_OR_INVALID_SETTINGS_X = "1,1342";
        public static readonly set::TranslationEntry IS_SOCKS_AUTHENTICATION_ENABLED = "1,1343";
        public static readonly set::TranslationEntry SOCKS_PROTOCOL_VERSION = "1,1344";
        public static readonly set::TranslationEntry SOCKS_SERVER_ADDRESS = "1,1345";
        public static readonly set::TranslationEntry SOCKS_SERVER_PORT = "1,1346";
        public static readonly set::TranslationEntry SOCKS_SERVER_USER = "1,1347";
        public static readonly set::TranslationEntry SOCKS_SERVER_PASSWORD = "1,1348";
        /// <summary>
        /// SOCKS_4, SOCKS_4A and SOCKS_5 are consecutive at 1349 to 1351. SOCKS_PROTOCOL_VERSION at
        /// 1344 sits separately among the other SOCKS settings.
        /// </summary>
        public static readonly set::TranslationEntry SOCKS_4 = "1,1349";
        public static readonly set::TranslationEntry SOCKS_4A = "1,1350";
        public static readonly set::TranslationEntry SOCKS_5 = "1,1351";
        public static readonly set::TranslationEntry DOMAIN_RESOLUTION_POLICY = "1,1352";
        public static readonly set::TranslationEntry DRP_VIA_DNS = "1,1353";
        public static readonly set::TranslationEntry DRP_VIA_PROXY = "1,1354";
        public static readonly set::TranslationEntry DRP_VIA_PROXY_TUNNELED_DNS = "1,1355";
        public static readonly set::TranslationEntry SOCKS_SETTINGS = "1,1358";
        public static readonly set::TranslationEntry NUMBER_OF_COLUMNS_FOR_LITEGRID = "1,1359";
        public static readonly set::TranslationEntry PSTN_DIAL_UP_ENABLED = "1,1360";
        public static readonly set::TranslationEntry PSTN_DIAL_UP_PHONE_NUMBER = "1,1361";
        public static readonly set::TranslationEntry PSTN_DIAL_UP_USER = "1,1362";
        public static readonly set::TranslationEntry PSTN_DIAL_UP_PASSWORD = "1,1363";
        public static readonly set::TranslationEntry GSM_DIAL_UP_ENABLE = "1,1364";
        public static readonly set::TranslationEntry GSM_DIAL_UP_PHONE_NUMBER = "1,1366";
        public static readonly set::TranslationEntry GSM_DIAL_UP_USER = "1,1367";
        public static readonly set::TranslationEntry GSM_DIAL_UP_PASSWORD = "1,1368";
        public static readonly set::TranslationEntry ENABLE_GPRS_DIAL_UP = "1,1369";
        public static readonly set::TranslationEntry GPRSAPN = "1,1370";
        public static readonly set::TranslationEntry ALLOW_STARTTLS = "1,1371";
        public static readonly set::TranslationEntry EMAIL_PRIMARY_MEDIUM = "1,1372";
        public static readonly set::TranslationEntry EMAIL_SECONDARY_MEDIUM = "1,1373";
        public static readonly set::TranslationEntry PHONE_PRIMARY_MEDIUM = "1,1374";
        public static readonly set::TranslationEntry PHONE_SECONDARY_MEDIUM = "1,1375";
        public static readonly set::TranslationEntry MEDIUM_NATIVE_ETHERNET = "1,1376";
        public static readonly set::TranslationEntry MEDIUM_DIAL_UP_GSM = "1,1377";
        public static readonly set::TranslationEntry MEDIUM_DIAL_UP_GPRS = "1,1378";
        public static readonly set::TranslationEntry MEDIUM_DIAL_UP_PSTN = "1,1379";
        public static readonly set::TranslationEntry MEDIUM_PHONE_CALL = "1,1380";
        public static readonly set::TranslationEntry MEDIUM_GSM_CALL = "1,1381";
        public static readonly set::TranslationEntry MEDIUM_SMS = "1,1382";
        public static readonly set::TranslationEntry MEDIA = "1,1383";
        public static readonly set::TranslationEntry EMAIL_MEDIA_PRIORITY = "1,1384";
        public static readonly set::TranslationEntry PHONE_MEDIA_PRIORITY = "1,1385";
        public static readonly set::TranslationEntry GSM_DIAL_UP_DETAILS = "1,1386";
        public static readonly set::TranslationEntry PSTN_DIAL_UP_DETAILS = "1,1387";
        public static readonly set::TranslationEntry GPRS_DIAL_UP_DETAILS = "1,1388";
        public static readonly set::TranslationEntry DETECTED_MEDIA_DETAILS = "1,1389";
        public static readonly set::TranslationEntry DETECT_MEDIA_BUTTON = "1,1390";
        public static readonly set::TranslationEntry HTTP_PROXY = "1,1391";
        public static readonly set::TranslationEntry IGNORE_PROXY_FOR_LOCAL_ADDRESSES = "1,1392";
        /// <summary>
        /// Groups 2 and 3 appear only in this entry form; no Int16 constant here has a _2 or _3
        /// suffix. The group 2 entries run "2,39" to "2,56", and the group 3 entries are "3,24" and
        /// "3,25".
        /// </summary>
        public static readonly set::TranslationEntry ALARM_CATEGORIES = "2,39";
        public static readonly set::TranslationEntry ACTIONS = "2,40";
        public static readonly set::TranslationEntry BEGIN = "2,50";
        public static readonly set::TranslationEntry SELECT_AN_ACTION = "2,56";
        public static readonly set::TranslationEntry IT_IS_NECESSARY_TO_SPECIFY_A_NAME = "3,24";
        public static readonly set::TranslationEntry ACTION = "3,25";
        /// <summary>
        /// The "10,n" entries start with OK = "10,1", one below YES_10 = 2. The group 10 entries
        /// are declared in several runs further down: 11000s, 12000s and 31000s, plus the 30254 to
        /// 30264 run.
        /// </summary>
        public static readonly set::TranslationEntry OK = "10,1";
        public static readonly set::TranslationEntry INTERFACE_LANGUAGE = "10,32";
        public static readonly set::TranslationEntry STATES = "10,47";
        public static readonly set::TranslationEntry PLANT_NAME = "10,71";
        public static readonly set::TranslationEntry LOGGED_USERS = "10,75";
        public static readonly set::TranslationEntry ACTIVE_PLURAL = "10,82";
        public static readonly set::TranslationEntry ACKNOWLEDGED_PLURAL = "10,83";
        public static readonly set::TranslationEntry DEVICE = "10,91";
        public static readonly set::TranslationEntry COMMAND = "10,92";
        public static readonly set::TranslationEntry EXECUTING_COMMAND = "10,93";
        public static readonly set::TranslationEntry FAILED = "10,95";
        public static readonly set::TranslationEntry DATA = "10,101";
        public static readonly set::TranslationEntry ALARMS = "10,102";
        public static readonly set::TranslationEntry TOOLS = "10,103";
        public static readonly set::TranslationEntry SETTINGS = "10,104";
        public static readonly set::TranslationEntry REALTIME = "10,105";
        public static readonly set::TranslationEntry HISTORICAL = "10,106";
        public static readonly set::TranslationEntry HISTORICAL_ALARMS = "10,110";
        public static readonly set::TranslationEntry START_STOP = "10,115";
        public static readonly set::TranslationEntry SCHEDULER = "10,119";
        public static readonly set::TranslationEntry USERS = "10,126";
        public static readonly set::TranslationEntry SYSTEM = "10,129";
        public static readonly set::TranslationEntry LICENCE = "10,130";
        public static readonly set::TranslationEntry INTERFACES = "10,131";
        public static readonly set::TranslationEntry DISCOVER = "10,132";
        public static readonly set::TranslationEntry NAMING = "10,133";
        public static readonly set::TranslationEntry VIEW_INTERFACES = "10,134";
        public static readonly set::TranslationEntry EDIT_INTERFACE = "10,136";
        public static readonly set::TranslationEntry REMOVE_INTERFACE = "10,137";
        public static readonly set::TranslationEntry BY_WEB_FILTER = "10,138";
        public static readonly set::TranslationEntry CUSTOM = "10,139";
        public static readonly set::TranslationEntry NAMING_MANUAL = "10,140";
        public static readonly set::TranslationEntry NAMING_FROM_FILE = "10,141";
        public static readonly set::TranslationEntry GIVEN_MAP_DOES_NOT_BELONG_TO_THE_SELECTED_DEVICE = "10,144";
        public static readonly set::TranslationEntry ADD_ACTION = "10,148";
        public static readonly set::TranslationEntry EDIT_ACTION = "10,149";
        public static readonly set::TranslationEntry ADD_INTERVAL = "10,152";
        public static readonly set::TranslationEntry EDIT_INTERVAL = "10,153";
        public static readonly set::TranslationEntry SYNCHRONOUS_REGISTRATIONS = "10,159";
        public static readonly set::TranslationEntry SET_DATE_AND_TIME = "10,160";
        public static readonly set::TranslationEntry IP_SETTINGS = "10,161";
        public static readonly set::TranslationEntry SYSTEM_UPGRADE = "10,162";
        public static readonly set::TranslationEntry SYSTEM_REBOOT = "10,163";
        public static readonly set::TranslationEntry SYNCHRONOUS_REGISTRATIONS_EVERY_X = "10,164";
        public static readonly set::TranslationEntry PROVIDED_IP = "10,165";
        public static readonly set::TranslationEntry MANUAL_IP = "10,166";
        public static readonly set::TranslationEntry SUBNET_MASK = "10,167";
        public static readonly set::TranslationEntry GATEWAY = "10,168";
        public static readonly set::TranslationEntry PROVIDED_DNS = "10,169";
        public static readonly set::TranslationEntry MANUAL_DNS = "10,170";
        public static readonly set::TranslationEntry PRIMARY_DNS = "10,171";
        public static readonly set::TranslationEntry ALTERNATIVE_DNS = "10,172";
        public static readonly set::TranslationEntry ABOUT = "10,173";
        public static readonly set::TranslationEntry COMPATIBLE_UBOOT_VERSION = "10,174";
        public static readonly set::TranslationEntry GENERIC_SETTINGS = "10,175";
        public static readonly set::TranslationEntry FILTER_PREVIEW = "10,176";
        public static readonly set::TranslationEntry ENERGY_RESOURCES = "10,177";
        public static readonly set::TranslationEntry FIELDBUS = "10,206";
        public static readonly set::TranslationEntry COM_INTERFACE = "10,207";
        public static readonly set::TranslationEntry LAN_ADAPTER = "10,208";
        public static readonly set::TranslationEntry REMOVE = "10,212";
        public static readonly set::TranslationEntry NO_NAME = "10,217";
        public static readonly set::TranslationEntry TIME = "10,218";
        public static readonly set::TranslationEntry MODBUS_TCP = "10,220";
        public static readonly set::TranslationEntry NOT_DETECTED_FEMALE = "10,225";
        public static readonly set::TranslationEntry NEW_CONFIGURATION = "10,226";
        public static readonly set::TranslationEntry SELECT_DEVICES = "10,233";
        public static readonly set::TranslationEntry SELECT_ALARMS = "10,234";
        public static readonly set::TranslationEntry PERMISSIONS = "10,253";
        public static readonly set::TranslationEntry USER = "10,255";
        public static readonly set::TranslationEntry RESET_PASSWORD = "10,256";
        public static readonly set::TranslationEntry CUSTOM_FILTER = "10,271";
        public static readonly set::TranslationEntry RESOURCE_TYPES = "10,274";
        public static readonly set::TranslationEntry NEW_PROFILE = "10,285";
        public static readonly set::TranslationEntry SELECT_A_PROFILE = "10,288";
        public static readonly set::TranslationEntry ALARM_INSTANCE_TRACE = "10,293";
        public static readonly set::TranslationEntry ALARM_INTERNAL_STATUS = "10,294";
        public static readonly set::TranslationEntry ALARM_EXTERNAL_STATUS = "10,295";
        public static readonly set::TranslationEntry ROUTING_STATUS = "10,296";
        public static readonly set::TranslationEntry ROUTING_RETRIES = "10,297";
        public static readonly set::TranslationEntry OFFLINE = "10,300";
        public static readonly set::TranslationEntry NOT_IMPLEMENTED = "10,303";
        public static readonly set::TranslationEntry DISCOVERING_INTERFACES = "10,306";
        public static readonly set::TranslationEntry RETRIEVING_DATA = "10,314";
        public static readonly set::TranslationEntry WARNING = "10,322";
        public static readonly set::TranslationEntry SUCCEDED = "10,338";
        public static readonly set::TranslationEntry NO_DATA_TO_EXPORT = "10,343";
        public static readonly set::TranslationEntry NETWORK_NAMING_FILE_HAS_BEEN_APPLIED_CORRECTLY = "10,348";
        public static readonly set::TranslationEntry DEBUG_WINDOW = "10,352";
        public static readonly set::TranslationEntry INVALID_IP_ADDRESS_FORMAT = "10,380";
        public static readonly set::TranslationEntry NO_AVAILABLE_DATA_TO_VIEW = "10,405";
        public static readonly set::TranslationEntry EXPORT_CSV = "10,412";
        public static readonly set::TranslationEntry ERROR_SAVING_DISCOVERED_CONFIGURATION = "10,415";
        public static readonly set::TranslationEntry ALARM_DELAY_MUST_BE_NONNEGATIVE_AND_LESS_THAN_OR_EQUAL_TO_MINUTES_FORMAT = "10,417";
        /// <summary>
        /// Unlike its neighbours, this entry uses the constructor, passing 10 and 425 as separate
        /// arguments, and sets Untranslated in an object initializer. Both belong to
        /// TranslationEntry. The unqualified name TranslationEntry resolves to the same type as
        /// set::TranslationEntry, because the class lies in that namespace and declares no nested
        /// type of that name. The Untranslated text contains no braces.
        /// </summary>
        public static readonly set::TranslationEntry UNCONSISTENT_SYSTEM_TIME = new TranslationEntry(10, 425) { Untranslated = "Unconsistent system time at startup. Possible battery fault." };
        public static readonly set::TranslationEntry YOU_HAVE_BEEN_FORCED_TO_LOG_OUT_BY_SOMEONE = "10,426";
        public static readonly set::TranslationEntry YOU_HAVE_BEEN_FORCED_TO_LOG_OUT_BY_USER = "10,427";
        public static readonly set::TranslationEntry ERROR_WHILE_SAVING_A_HISTORICAL_DATA_CSV_FILE = "10,428";
        public static readonly set::TranslationEntry ERROR_WHILE_OPENING_FILE = "10,429";
        public static readonly set::TranslationEntry UNDEFINED_MENU_PAGE = "10,430";
        /// <summary>
        /// This Untranslated text holds the composite format placeholders {0} and {1}, old time
        /// first and new time second. If it goes through string.Format, that call needs at least
        /// two arguments, or it throws FormatException.
        /// </summary>
        public static readonly set::TranslationEntry SYSTEM_TIME_HAS_BEEN_CHANGED_FROM_TO = new TranslationEntry(10, 431) { Untranslated = "System time has been changed from {0} to {1}." };
        public static readonly set::TranslationEntry ERROR_WHILE_CREATING_BACKUP_DB = "10,432";
        public static readonly set::TranslationEntry ERROR_WHILE_FILLING_BACKUP_DB = "10,433";
        public static readonly set::TranslationEntry ERROR_WHILE_PURGING_DATA_FROM_ORIGINAL_DB = "10,434";
        public static readonly set::TranslationEntry ERROR_WHILE_SETTING_THE_COOKIE = "10,435";
        public static readonly set::TranslationEntry DATABASE_SIZE_CHECK = "10,436";
        public static readonly set::TranslationEntry SIGNAL_STRENGTH = "10,437";
        public static readonly set::TranslationEntry USER_SESSION_EXPIRIED = "10,438";
        public static readonly set::TranslationEntry ADD_ALARM_CATEGORY = "10,439";
        public static readonly set::TranslationEntry EDIT_ALARM_CATEGORY = "10,440";
        public static readonly set::TranslationEntry CONTINUOUS = "10,518";
        public static readonly set::TranslationEntry PERIODIC = "10,519";
        public static readonly set::TranslationEntry TEST_SUCCESSFUL = "10,524";
        public static readonly set::TranslationEntry TEST_FAILED = "10,525";
        public static readonly set::TranslationEntry SMS_TEST_MESSAGE_TEXT_FROM_X_Y = "10,526";
        public static readonly set::TranslationEntry EMAIL_TEST_MESSAGE_TEXT_FROM_X_Y = "10,527";
        public static readonly set::TranslationEntry ROUTER_IS_MISSING = "10,528";
        public static readonly set::TranslationEntry PHONE = "10,529";
        public static readonly set::TranslationEntry DOES_NOTHING = "10,530";
        public static readonly set::TranslationEntry ACTIVATE = "10,531";
        public static readonly set::TranslationEntry AND = "10,532";
        public static readonly set::TranslationEntry REMOVED_ACTION_WAS_ASSOCIATED_TO_THE_FOLLOWING_CATEGORIES_FORMAT = "10,533";
        public static readonly set::TranslationEntry FROM_TO_FORMAT = "10,534";
        public static readonly set::TranslationEntry FROM_TO_FORMAT_SHORT = "10,535";
        public static readonly set::TranslationEntry CONTINUOUS_FROM_TO_FORMAT = "10,536";
        public static readonly set::TranslationEntry CONTINUOUS_FROM_TO_FORMAT_SHORT = "10,537";
        public static readonly set::TranslationEntry PERIODIC_FROM_TO_FORMAT = "10,538";
        public static readonly set::TranslationEntry PERIODIC_FROM_TO_FORMAT_SHORT = "10,539";
        public static readonly set::TranslationEntry ADDRESS_X_IS_RESERVED_FOR_Y_AND_WONT_BE_SCANNED = "10,540";
        public static readonly set::TranslationEntry RESERVED_ADDRESS = "10,541";
        public static readonly set::TranslationEntry EMERGENCY_ALARM_MESSAGE_FORMAT_X_Y = "10,542";
        public static readonly set::TranslationEntry CATEGORY = "10,543";
        public static readonly set::TranslationEntry ACTIONS_ABBRTEVIATED = "10,544";
        public static readonly set::TranslationEntry TIME_INTERVALS_ABBRTEVIATED = "10,545";
        public static readonly set::TranslationEntry PARAMETER_MAP_FILES_LIMIT_REACHED_MESSAGE_X = "10,546";
        public static readonly set::TranslationEntry YEARS = "10,548";
        public static readonly set::TranslationEntry MONTHS = "10,549";
        public static readonly set::TranslationEntry SMART_MODULE_INTERFACE = "10,550";
        public static readonly set::TranslationEntry AND_SEND_EMAIL_TO = "10,552";
        public static readonly set::TranslationEntry NO_PATH_AND_NO_EMAIL_RECIPIENT_SET = "10,553";
        public static readonly set::TranslationEntry EXPORT_DATA_X_USING_PROFILE_Y = "10,554";
        public static readonly set::TranslationEntry FOLDER = "10,555";
        public static readonly set::TranslationEntry EMAIL_RECIPIENTS = "10,556";
        public static readonly set::TranslationEntry PERIODIC_DATA_EXPORT_FROM_X = "10,557";
        public static readonly set::TranslationEntry DATA_EXPORT_WITH_PROFILE_X_FROM_Y_TO_Z_SEE_ATTACHMENT = "10,558";
        public static readonly set::TranslationEntry INTO = "10,559";
        public static readonly set::TranslationEntry DATA_EXPORT = "10,560";
        public static readonly set::TranslationEntry MODBUS_TCP_INTERFACE = "10,561";
        /// <summary>
        /// Group 11 has only these five entries, at 0 to 3 and 5, and no Int16 constant carries an
        /// _11 suffix.
        /// </summary>
        public static readonly set::TranslationEntry ROUTER_SMS_VIA_MODEM = "11,0";
        public static readonly set::TranslationEntry ROUTER_SMS_VIA_WEB = "11,1";
        public static readonly set::TranslationEntry EMAIL = "11,2";
        public static readonly set::TranslationEntry RENVORA_TWIN = "11,3";
        public static readonly set::TranslationEntry ROUTER_PHONE_CALL = "11,5";
        /// <summary>
        /// The group 12 state entries occupy 0 to 7, 9, 10 and 12, listing external states first
        /// and then internal alarm states. The _12 constants, from 15 upward, do not collide with
        /// them.
        /// </summary>
        public static readonly set::TranslationEntry NONE_EXTERNAL_STATE = "12,0";
        public static readonly set::TranslationEntry DATA_ACQUISITION_RUNNING_EXTERNAL_STATE = "12,1";
        public static readonly set::TranslationEntry DATA_ACQUISITION_STOPPED_EXTERNAL_STATE = "12,2";
        public static readonly set::TranslationEntry NO_LINK_EXTERNAL_STATE = "12,3";
        public static readonly set::TranslationEntry MAINTENANCE_EXTERNAL_STATE = "12,4";
        public static readonly set::TranslationEntry PLANT_POWER_OFF_EXTERNAL_STATE = "12,5";
        public static readonly set::TranslationEntry OUT_OF_NETWORK = "12,6";
        public static readonly set::TranslationEntry CORRUPTED_HISTORICAL_EXTERNAL_STATE = "12,7";
        public static readonly set::TranslationEntry SLEEPING_INTERNAL_ALARM_STATE = "12,9";
        public static readonly set::TranslationEntry SUPPRESSED_INTERNAL_ALARM_STATE = "12,10";
        public static readonly set::TranslationEntry ACKNOWLEDGED_INTERNAL_ALARM_STATE = "12,12";
        /// <summary>
        /// ENERGY = "12,43" is declared before NO_USER_DEFINED = "12,13". Placing it here has no
        /// effect on its value or on the others.
        /// </summary>
        public static readonly set::TranslationEntry ENERGY = "12,43";
        public static readonly set::TranslationEntry NO_USER_DEFINED = "12,13";
        public static readonly set::TranslationEntry YOU_DONT_POSSESS_PERMISSION_TO_ACCESS_THIS_PAGE = "12,22";
        public static readonly set::TranslationEntry IS_CURRENTLY_LOCKED_BY = "12,23";
        public static readonly set::TranslationEntry ERROR_DURING_FINDING_AND_OR_INSTANTIATING_A_ROUTER_FROM_THE_ASSEMBLY_X = "12,24";
        public static readonly set::TranslationEntry ACTION_OUTCOME_FAILED = "12,28";
        public static readonly set::TranslationEntry ACTION_OUTCOME_RETRYING = "12,29";
        public static readonly set::TranslationEntry ACTION_OUTCOME_SCHEDULED = "12,31";
        public static readonly set::TranslationEntry ACTION_OUTCOME_STARTED = "12,32";
        public static readonly set::TranslationEntry HOUR = "12,33";
        public static readonly set::TranslationEntry SYSTEM_TIME_CHANGE = "12,34";
        public static readonly set::TranslationEntry SECOND = "12,35";
        public static readonly set::TranslationEntry UNDERSAMPLING = "12,36";
        public static readonly set::TranslationEntry NOT_APPLICABLE = "12,40";
        public static readonly set::TranslationEntry ACTION_OUTCOME_ALREADY_DONE = "12,41";
        public static readonly set::TranslationEntry ACTION_OUTCOME_TO_BE_DONE = "12,42";
        /// <summary>
        /// From "12,100" the group 12 entries jump past the _12 constants, whose highest is 38. The
        /// 12,101/12,102 pair and the 12,105/12,106/12,110 entries follow in their own run.
        /// </summary>
        public static readonly set::TranslationEntry DEVICE_COUNT = "12,100";
        public static readonly set::TranslationEntry READ_PARAMETER_LEVEL = "12,101";
        public static readonly set::TranslationEntry WRITE_PARAMETER_LEVEL = "12,102";
        public static readonly set::TranslationEntry ENERGY_SAVING_ENABLES = "12,105";
        public static readonly set::TranslationEntry SOFT_LOGIC_ENABLES = "12,106";
        public static readonly set::TranslationEntry DATA_TRANSFER_ENABLES = "12,110";
        /// <summary>
        /// From "12,200" to "12,278" the group 12 entries are consecutive in both number and
        /// declaration order. The next group 12 entry can therefore take 279, unless another member
        /// elsewhere already holds that pair.
        /// </summary>
        public static readonly set::TranslationEntry SOFTWARE_UPGRADE = "12,200";
        public static readonly set::TranslationEntry DRIVERS_UPDATE = "12,201";
        public static readonly set::TranslationEntry LICENSE_LANGUAGE_UPGRADE = "12,202";
        public static readonly set::TranslationEntry DISCOVERY_NAMING_ACQUISITIONS = "12,203";
        public static readonly set::TranslationEntry ALARM_CONFIGURATION = "12,204";
        public static readonly set::TranslationEntry USER_MANAGEMENT = "12,205";
        public static readonly set::TranslationEntry PARAMETER_ACCESS = "12,206";
        public static readonly set::TranslationEntry COMMAND_ACCESS = "12,207";
        public static readonly set::TranslationEntry ARCHIVE_MANAGEMENT = "12,208";
        public static readonly set::TranslationEntry HISTORICAL_DATA_RETRIVAL = "12,209";
        public static readonly set::TranslationEntry DATA_TRANSFER = "12,210";
        public static readonly set::TranslationEntry CLOSE = "12,211";
        public static readonly set::TranslationEntry SAVE_AS = "12,212";
        public static readonly set::TranslationEntry LAYOUT_GROUP = "12,213";
        public static readonly set::TranslationEntry LAYOUT_UNGROUP = "12,214";
        public static readonly set::TranslationEntry IMAGE_WITH_DINAMIC_LABEL = "12,215";
        public static readonly set::TranslationEntry DEVICE_STATUS = "12,216";
        public static readonly set::TranslationEntry PARAMETER = "12,217";
        public static readonly set::TranslationEntry BRING_TO_FRONT = "12,218";
        public static readonly set::TranslationEntry SEND_TO_BACK = "12,219";
        public static readonly set::TranslationEntry LAYOUT_NAME = "12,220";
        public static readonly set::TranslationEntry LAYOUT_NAME_POSITION = "12,221";
        public static readonly set::TranslationEntry REFRESH_FREQUENCY = "12,222";
        public static readonly set::TranslationEntry BACKGROUND_IMAGE = "12,223";
        public static readonly set::TranslationEntry BACKGROUND_IMAGE_PROPERTY = "12,224";
        public static readonly set::TranslationEntry VIEWER_AREA = "12,227";
        public static readonly set::TranslationEntry DYNAMIC_LABEL_PROPERTIES = "12,228";
        public static readonly set::TranslationEntry LABEL_AREA_SIZE = "12,229";
        public static readonly set::TranslationEntry LABEL_CONTENT_TYPE = "12,230";
        public static readonly set::TranslationEntry LABEL_CONTENT_ALIGN = "12,231";
        public static readonly set::TranslationEntry TOOLTIP = "12,232";
        public static readonly set::TranslationEntry LINKS_TO = "12,233";
        public static readonly set::TranslationEntry CONTAINER = "12,234";
        public static readonly set::TranslationEntry ROTATION = "12,235";
        public static readonly set::TranslationEntry IMAGE_AREA_SIZE = "12,236";
        public static readonly set::TranslationEntry IMAGE_BORDER_SIZE = "12,237";
        public static readonly set::TranslationEntry IMAGE_BORDER_COLOR = "12,238";
        public static readonly set::TranslationEntry DEFAULT_FILE_NAME = "12,239";
        public static readonly set::TranslationEntry DYNAMIC_IMAGE_FILE = "12,240";
        public static readonly set::TranslationEntry USER_ACCESS_LEVEL = "12,241";
        public static readonly set::TranslationEntry DESIGNER_AREA_SIZE = "12,242";
        public static readonly set::TranslationEntry CONFIGURATION_CONTAINS_NO_MEANINGFUL_INFORMATION = "12,243";
        public static readonly set::TranslationEntry CONFIGURATION_SUCCESSFULLY_LOADED = "12,244";
        public static readonly set::TranslationEntry NETWORK_NAMING_RULES_CONTAIN_NO_CONTROLLER_TEMPLATE = "12,245";
        public static readonly set::TranslationEntry SNAPHSOT_CONTAINS_NO_DEVICE = "12,246";
        public static readonly set::TranslationEntry UPLOADED_FILE_IS_NOT_A_VALID_LAYOUT_FILE = "12,247";
        public static readonly set::TranslationEntry NO_VALID_PARAMETER_FOUND_FOR_LABEL_X = "12,248";
        public static readonly set::TranslationEntry PARAMETER_IS_READONLY = "12,249";
        public static readonly set::TranslationEntry SELECT_A_DEVICE = "12,250";
        public static readonly set::TranslationEntry YOU_DONT_HAVE_THE_PERMISSION_LEVEL_FOR_VIEWEING_THIS_LAYOUT = "12,251";
        public static readonly set::TranslationEntry LOAD_AGGREGATED_OBJECT = "12,252";
        public static readonly set::TranslationEntry AGGREGATION_OBJECT_LIMIT = "12,253";
        public static readonly set::TranslationEntry AGGREGATION_INSERT_NAME = "12,254";
        public static readonly set::TranslationEntry DELETE_SELECTED_OBJECT = "12,255";
        public static readonly set::TranslationEntry HIDE_SELECTED_OBJECT = "12,256";
        public static readonly set::TranslationEntry REBUILD_ALL = "12,257";
        public static readonly set::TranslationEntry UNSELECT_OBJECT_TO_DESIGN = "12,258";
        public static readonly set::TranslationEntry AGGREGATION_TYPE_ERROR = "12,259";
        public static readonly set::TranslationEntry ERROR_CREATING_WORKING_FOLDER = "12,260";
        public static readonly set::TranslationEntry LAYOUT_SAVE_ERROR = "12,261";
        public static readonly set::TranslationEntry LAYOUT_XML_ERROR = "12,262";
        public static readonly set::TranslationEntry ERROR_LOADING_FILE = "12,263";
        public static readonly set::TranslationEntry PERMANENTLY_REMOVE_OBJECT = "12,264";
        public static readonly set::TranslationEntry CONFIRM_REMOVE_OBJECT = "12,265";
        public static readonly set::TranslationEntry SELECT_ITEM_BEFORE_DELETE_IT = "12,266";
        public static readonly set::TranslationEntry SELECT_ITEM_BEFORE_REMOVE_IT = "12,267";
        public static readonly set::TranslationEntry EXPECTED_X = "12,268";
        public static readonly set::TranslationEntry NOT_ASSIGNED = "12,269";
        public static readonly set::TranslationEntry EXPORT_VARIATIONS = "12,270";
        public static readonly set::TranslationEntry EXPORT_PDF = "12,271";
        public static readonly set::TranslationEntry FLASH = "12,272";
        public static readonly set::TranslationEntry FLASH_DATA_EXPORT_FROM_X = "12,273";
        public static readonly set::TranslationEntry REAL_TIME_DATA_AT_TIME_X_USING_PROFILE_Y_SEE_ATTACHMENT = "12,274";
        public static readonly set::TranslationEntry PAGE_X_OF_Y = "12,275";
        public static readonly set::TranslationEntry TO_DROP = "12,276";
        public static readonly set::TranslationEntry IS_HACCP = "12,277";
        public static readonly set::TranslationEntry PARAMETRIC_LAYOUT = "12,278";

        /// <summary>
        /// These "1,300xx" entries fill numbers not used by the _1 constants from 30015 upward. For
        /// example, INTERFACE_TYPE = "1,30048" and TEST_CONNECTION = "1,30051" sit around
        /// VALID_VALUES_1 = 30052 and MANAGE_INTERFACES_1 = 30053.
        /// </summary>
        public static readonly set::TranslationEntry INACTIVE_ALARMS = "1,30003";
        public static readonly set::TranslationEntry ALIAS = "1,30034";
        public static readonly set::TranslationEntry SHORT_NAME = "1,30039";
        public static readonly set::TranslationEntry SHORT_ALIAS = "1,30040";
        public static readonly set::TranslationEntry SHORT_DESCRIPTION = "1,30041";
        public static readonly set::TranslationEntry THERE_ARE_ERRORS = "1,30047";
        public static readonly set::TranslationEntry SELECT_AT_LEAST_ONE_PARAMETER = "1,30121";
        public static readonly set::TranslationEntry INTERFACE_TYPE = "1,30048";
        public static readonly set::TranslationEntry TEST_CONNECTION = "1,30051";
        public static readonly set::TranslationEntry TIME_OF = "1,30061";
        public static readonly set::TranslationEntry SUMMARY = "1,30062";
        public static readonly set::TranslationEntry REBOOT = "1,30074";
        public static readonly set::TranslationEntry FILE_HAS_BEEN_UPLOADED = "1,30092";
        public static readonly set::TranslationEntry MINUTE = "1,30112";
        public static readonly set::TranslationEntry ANALOGS = "1,30115";
        public static readonly set::TranslationEntry EXPORT_DATA = "1,30117";
        public static readonly set::TranslationEntry HH_MM_SS = "1,30120";
        public static readonly set::TranslationEntry SENDING_FILE_TO_SERVER_PLEASE_WAIT = "1,30221";
        public static readonly set::TranslationEntry REBOOTING_REMOTE_X_PLEASE_WAIT = "1,30222";
        public static readonly set::TranslationEntry QUICK = "1,30223";
        public static readonly set::TranslationEntry ESTIMATED_ARCHIVE_REDUCTION = "1,30226";
        public static readonly set::TranslationEntry LEFT_SCALE = "1,30228";
        public static readonly set::TranslationEntry RIGHT_SCALE = "1,30229";
        public static readonly set::TranslationEntry INVALID_REGISTRATION_INTERVAL = "1,30230";
        public static readonly set::TranslationEntry ESTIMATED_PURGED_DATA = "1,30231";
        public static readonly set::TranslationEntry INVALID_MAXIMUM_CAPACITY = "1,30232";
        public static readonly set::TranslationEntry INVALID_CIRCULARITY_PERCENTAGE = "1,30233";
        public static readonly set::TranslationEntry TAKE_SNAPSHOT = "1,30234";
        public static readonly set::TranslationEntry APPLY_SNAPSHOT = "1,30235";
        public static readonly set::TranslationEntry NON_CONFORM_OR_MISSING_SNAPSHOT_FILE = "1,30237";
        public static readonly set::TranslationEntry UNDEFINED = "1,30238";
        public static readonly set::TranslationEntry SNAP_TO_DATE = "1,30239";
        public static readonly set::TranslationEntry INSTALL_OR_UPGRADE_FLASH_PLAYER = "1,30240";
        public static readonly set::TranslationEntry NEXT = "1,30241";
        public static readonly set::TranslationEntry ALL_RAMAINING = "1,30242";
        public static readonly set::TranslationEntry PERFORM_A_NETWORK_DETECTION = "1,30243";
        public static readonly set::TranslationEntry USERS_FORCED_TO_LOGOUT = "1,30244";
        public static readonly set::TranslationEntry NO_OTHER_USER_WAS_LOGGED = "1,30245";
        public static readonly set::TranslationEntry RELAY_X = "1,30246";
        public static readonly set::TranslationEntry RELAY_BEHAVIOR_NORMALLY_OPENED = "1,30247";
        public static readonly set::TranslationEntry RELAY_BEHAVIOR_NORMALLY_CLOSED = "1,30248";
        public static readonly set::TranslationEntry VALUE_MUST_BE_WITHIN_INTERVAL = "1,30249";
        public static readonly set::TranslationEntry VALUE_MUST_BE_LESS_THAN_OR_EQUAL_TO = "1,30250";
        public static readonly set::TranslationEntry VALUE_MUST_BE_GREATER_THAN_OR_EQUAL_TO = "1,30251";
        public static readonly set::TranslationEntry DATA_TRANSFER_SERVICE_PORT_CANT_BE_THE_SAME_ASSIGNED_FOR_THE_WEB_SERVER = "1,30252";
        public static readonly set::TranslationEntry WEB_SERVER_PORT_CANT_BE_THE_SAME_ASSIGNED_FOR_THE_DATA_TRANSFER_SERVICE = "1,30253";

        /// <summary>
        /// The 30000 numbering continues here from "1,30253" but with group 10:
        /// TWIN_LIFE_TEST_PERIOD takes "10,30254", and the run goes up to "10,30264".
        /// </summary>
        public static readonly set::TranslationEntry TWIN_LIFE_TEST_PERIOD = "10,30254";
        public static readonly set::TranslationEntry TWIN_LIFE_TEST_DELAY = "10,30255";
        public static readonly set::TranslationEntry TWIN_LIFE_TEST_RETRY_TIMEOUT = "10,30256";
        public static readonly set::TranslationEntry TWIN_LIFE_TEST_ACTION_DURATION = "10,30257";
        public static readonly set::TranslationEntry TWIN_ALARM_RETRY_TIMEOUT = "10,30258";
        public static readonly set::TranslationEntry TWIN_ALARM_RETRY_DURATION = "10,30259";
        public static readonly set::TranslationEntry RELAY_1_NORMAL_STATE = "10,30260";
        public static readonly set::TranslationEntry RELAY_2_NORMAL_STATE = "10,30261";
        public static readonly set::TranslationEntry WEB_SERVER_PORT = "10,30262";
        public static readonly set::TranslationEntry DATA_TRANSFER_PORT = "10,30263";
        /// <summary>
        /// EMERGENCY_ALARM_RECIPIENT = "10,30264" and A_SYSTEM_REBOOT_WILL_BE_NEEDED = "1,30264"
        /// share the second number and differ only in the group. Any comparison or dictionary key
        /// built from one of these entries has to include both numbers to keep them apart.
        /// </summary>
        public static readonly set::TranslationEntry EMERGENCY_ALARM_RECIPIENT = "10,30264";

        public static readonly set::TranslationEntry A_SYSTEM_REBOOT_WILL_BE_NEEDED = "1,30264";
        public static readonly set::TranslationEntry HAS_BEEN_SET_TO = "1,30265";
        public static readonly set::TranslationEntry HAS_NOT_BEEN_UPDATED = "1,30266";
        public static readonly set::TranslationEntry DEVICE_DRIVERS = "1,30267";
        public static readonly set::TranslationEntry LANGUAGES = "1,30268";
        public static readonly set::TranslationEntry NETWORK_NAMING_SNAPSHOT = "1,30269";
        public static readonly set::TranslationEntry CURRENT_CODE = "1,30270";
        public static readonly set::TranslationEntry UPDATE_LICENSE = "1,30271";
        public static readonly set::TranslationEntry NEW_CODE = "1,30272";
        public static readonly set::TranslationEntry START_UPDATE = "1,30273";
        public static readonly set::TranslationEntry LICENSE_HAS_BEEN_SUCCESSFULLY_UPDATED = "1,30274";
        public static readonly set::TranslationEntry INCORRECT_CODE_LICENSE_HAS_NOT_BEEN_UPDATED = "1,30275";
        public static readonly set::TranslationEntry THIS_IS_THE_PASSWORD_RECOVERY_CODE = "1,30276";
        public static readonly set::TranslationEntry INSERT_MAGIC_PASSWORD_HERE = "1,30277";
        public static readonly set::TranslationEntry PASSWORD_RESET_SUCCEEDED = "1,30278";
        public static readonly set::TranslationEntry PASSWORD_RESET_FAILED = "1,30279";
        public static readonly set::TranslationEntry SOME_VALUES_ARE_NOT_VALID_PLEASE_SEE_BELOW = "1,30280";
        public static readonly set::TranslationEntry RELAYS = "1,30281";

        /// <summary>
        /// The "1,300xx" run resumes at 30283 after RELAYS at 30281 and continues in ascending
        /// order to DEVICE_TEMPLATES at 30324.
        /// </summary>
        public static readonly set::TranslationEntry SENDING_ALARM_NOTIFICATIONS = "1,30283";
        public static readonly set::TranslationEntry SENDING_LIFE_TEST_NOTIFICATIONS = "1,30284";
        public static readonly set::TranslationEntry THIS_SETTING_NEEDS_SYSTEM_REBOOT = "1,30285";
        public static readonly set::TranslationEntry FORMAT_NOT_SUPPORTED_EXPECTED_IS_DD_HH_MM_SS = "1,30286";
        public static readonly set::TranslationEntry FORMAT_NOT_SUPPORTED_EXPECTED_IS_AN_INTEGER = "1,30287";
        public static readonly set::TranslationEntry FILE_EXTENSION_IS_NOT_VALID = "1,30288";
        public static readonly set::TranslationEntry UPLOADED_FILE_IS_NOT_A_VALID_LANGUAGE_FILE = "1,30289";
        public static readonly set::TranslationEntry EMAIL_SERVER_CONFIGURATION = "1,30291";
        public static readonly set::TranslationEntry PARAMETER_MAP = "1,30292";
        public static readonly set::TranslationEntry NO_REQUEST_IN_SESSION = "1,30293";
        public static readonly set::TranslationEntry GIVEN_REQUEST_CONTAINS_NO_RESOURCE = "1,30294";
        public static readonly set::TranslationEntry DEVICE_HAS_NO_RVD = "1,30295";
        public static readonly set::TranslationEntry REQUESTED_ALARM_INSTANCE_DOES_NOT_EXIST = "1,30296";
        public static readonly set::TranslationEntry BAD_SIMPLIFIED_RECIPIENT_FORMAT = "1,30297";
        public static readonly set::TranslationEntry BAD_TELEPHONE_NUMBER_FORMAT = "1,30298";
        public static readonly set::TranslationEntry BAD_EMAIL_FORMAT = "1,30299";
        public static readonly set::TranslationEntry CANT_REMOVE_OR_EDIT_LAST_PLANT_LEVEL_ALARM_CATEGORY = "1,30300";
        public static readonly set::TranslationEntry SEND_TEST_COMMAND = "1,30301";
        public static readonly set::TranslationEntry ACTIVATE_FOR_X_TEST = "1,30302";
        public static readonly set::TranslationEntry SEND_TEST_EMAIL = "1,30303";
        public static readonly set::TranslationEntry SEND_TEST_SMS = "1,30304";
        public static readonly set::TranslationEntry MAKE_TEST_PHONE_CALL = "1,30305";
        public static readonly set::TranslationEntry COMMAND_ON_ACTIVATING_ALARM = "1,30306";
        public static readonly set::TranslationEntry COMMAND_ON_INACTIVATING_ALARM = "1,30307";
        public static readonly set::TranslationEntry THERE_IS_NO_SUPPORTED_DEVICE = "1,30308";
        public static readonly set::TranslationEntry FILTERS = "1,30309";
        public static readonly set::TranslationEntry ARGUMENT = "1,30310";
        public static readonly set::TranslationEntry GET_FROM_LIST = "1,30311";
        public static readonly set::TranslationEntry BAD_TWIN_FORMAT = "1,30312";
        public static readonly set::TranslationEntry SCHEDULE_ACTIONS = "1,30313";
        public static readonly set::TranslationEntry UPLOADED_X_IS_NOT_WELL_FORMED_OR_VIOLATES_EXPECTED_SCHEMA = "1,30314";
        public static readonly set::TranslationEntry THERE_IS_ANOTHER_ACTION_WITH_THE_SAME_OR_CONFILICTING_SETTINGS = "1,30315";
        public static readonly set::TranslationEntry UPLOADED_FILE_COULD_BE_CORRUPTED_OR_NOT_A_VALID_ZIP_FILE = "1,30316";
        public static readonly set::TranslationEntry ANALOG = "1,30317";
        public static readonly set::TranslationEntry DIGITAL = "1,30318";
        public static readonly set::TranslationEntry CASE_SENSITIVE = "1,30319";
        public static readonly set::TranslationEntry UPLOAD_A_DEVICE_TEMPLATE_FILE = "1,30320";
        public static readonly set::TranslationEntry SELECT_A_DEVICE_TEMPLATE = "1,30321";
        public static readonly set::TranslationEntry DEVICE_TEMPLATE = "1,30322";
        public static readonly set::TranslationEntry DEVICE_TEMPLATE_HAS_BEEN_APPLIED_TO_SELECTED_DEVICES = "1,30323";
        public static readonly set::TranslationEntry DEVICE_TEMPLATES = "1,30324";

        /// <summary>
        /// RESOURCE = "10,11003" falls between the _10 constants UNEXISTENT_IDENTIFICATION_KEY_10 =
        /// 11002 and NO_FIELD_WAS_MODIFIED_10 = 11005. The entries from "10,11012" continue where
        /// USER_GROUP_IS_NOT_EMPTY_10 = 11011 ends.
        /// </summary>
        public static readonly set::TranslationEntry RESOURCE = "10,11003";
        public static readonly set::TranslationEntry INVALID_OR_MISSING_SETTINGS = "10,11012";
        public static readonly set::TranslationEntry SETTINGS_HAVE_BEEN_RESTORED = "10,11013";
        public static readonly set::TranslationEntry BACKUP = "10,11014";
        public static readonly set::TranslationEntry DOWNLOAD_CURRENT_SETTINGS = "10,11015";
        public static readonly set::TranslationEntry NETWORK_NAMING_RULES = "10,11016";
        public static readonly set::TranslationEntry BACKUP_AND_RESTORE = "10,11017";
        public static readonly set::TranslationEntry UPLOADED_FILE_IS_CORRUPTED_OR_CONTAINS_NO_SETTING = "10,11018";
        public static readonly set::TranslationEntry UPGRADER = "10,11019";
        public static readonly set::TranslationEntry ALARM_CATEGORIES_SUCCESSFULLY_APPLIED = "10,11020";
        public static readonly set::TranslationEntry NON_CONFORM_OR_MISSING_ALARM_CATEGORY_FILE = "10,11021";
        public static readonly set::TranslationEntry UPLOAD_A_NETWORK_NAMING_RULES_FILE = "10,11022";
        public static readonly set::TranslationEntry RESTART_AFTER = "10,11023";
        public static readonly set::TranslationEntry WARNING_RESTORING_SETTINGS_CAUSES_THE_LOSS_OF_CURRENT_ONES = "10,11024";
        public static readonly set::TranslationEntry NETWORK_NAMING_RULES_FILE_HAS_BEEN_APPLIED_CORRECTLY = "10,11025";

        /// <summary>
        /// The group 10 entries at 12000 to 12016 are consecutive except 12012. No Int16 constant
        /// holds a value in this range.
        /// </summary>
        public static readonly set::TranslationEntry BACKUP_CONFIGURATION_DB = "10,12000";
        public static readonly set::TranslationEntry BACKUP_HISTORICAL_DATA_DB = "10,12001";
        public static readonly set::TranslationEntry BACKUP_HISTORICAL_ALARMS_DB = "10,12002";
        public static readonly set::TranslationEntry REMOVING_OLDEST_HISTORICAL_DATA = "10,12003";
        public static readonly set::TranslationEntry REMOVING_OLDEST_HISTORICAL_ALARMS = "10,12004";
        public static readonly set::TranslationEntry SHRINKING_OF_HISTORICAL_DATA_DB = "10,12005";
        public static readonly set::TranslationEntry SHRINKING_OF_HISTORICAL_ALARMS_DB = "10,12006";
        public static readonly set::TranslationEntry LOADING_LAST_CONFIGURATION = "10,12007";
        public static readonly set::TranslationEntry RESTORING_PENDING_ALARMS = "10,12008";
        public static readonly set::TranslationEntry UPGRADING_DATABASE = "10,12009";
        public static readonly set::TranslationEntry UPGRADING_CONFIGURATION = "10,12010";
        public static readonly set::TranslationEntry UPDATING = "10,12011";
        public static readonly set::TranslationEntry MODEM_SIGNAL_STRENGTH_LOW = "10,12013";
        public static readonly set::TranslationEntry MODEM_SIGNAL_STRENGTH = "10,12014";
        public static readonly set::TranslationEntry MODEM_SIGNAL_STRENGTH_LOWER_ALARM_THRESHOLD = "10,12015";
        public static readonly set::TranslationEntry DATABASE_ERROR = "10,12016";

        /// <summary>
        /// The group 10 entries at 31000 to 31043 are declared in ascending order and split only by
        /// blank lines. No Int16 constant holds a value in this range, so these numbers are found
        /// only here.
        /// </summary>
        public static readonly set::TranslationEntry WRITE_PARAMETER_FORMAT = "10,31000";
        public static readonly set::TranslationEntry WRITE_PARAMETERS_FORMAT = "10,31001";
        public static readonly set::TranslationEntry WRITE_PARAMETER_MAP_FORMAT = "10,31002";
        public static readonly set::TranslationEntry SEND_COMMAND_FORMAT = "10,31003";
        public static readonly set::TranslationEntry SINCE_FORMAT = "10,31004";
        public static readonly set::TranslationEntry EVERY_PERIOD_FORMAT = "10,31005";
        public static readonly set::TranslationEntry EVERY_DAY_AT_FORMAT = "10,31006";
        public static readonly set::TranslationEntry EVERY_DAYS_AT_FORMAT = "10,31007";
        public static readonly set::TranslationEntry EVERY_WEEK_AT_FORMAT = "10,31008";
        public static readonly set::TranslationEntry EVERY_WEEKS_AT_FORMAT = "10,31009";
        public static readonly set::TranslationEntry HALVE = "10,31010";
        public static readonly set::TranslationEntry DOUBLE = "10,31011";
        public static readonly set::TranslationEntry AGGREGATION_INTERVAL = "10,31012";
        public static readonly set::TranslationEntry SET_TIMESPAN = "10,31013";
        public static readonly set::TranslationEntry REGISTRATION_INTERVAL = "10,31014";
        public static readonly set::TranslationEntry ERROR_WITH_REGISTRATION_INTERVAL = "10,31015";
        public static readonly set::TranslationEntry ADD_SELECTOR = "10,31016";
        public static readonly set::TranslationEntry FILTER = "10,31017";
        public static readonly set::TranslationEntry ATTRIBUTE = "10,31018";
        public static readonly set::TranslationEntry NO_DATA = "10,31019";
        public static readonly set::TranslationEntry SET_VALUE = "10,31020";
        public static readonly set::TranslationEntry MOVE_UP = "10,31021";
        public static readonly set::TranslationEntry MOVE_DOWN = "10,31022";
        public static readonly set::TranslationEntry DEVICE_ADDRESS_VALIDATION_MESSAGE = "10,31023";
        public static readonly set::TranslationEntry INTERFACE_ID_VALIDATION_MESSAGE = "10,31024";
        public static readonly set::TranslationEntry INTERFACE_NAME_VALIDATION_MESSAGE = "10,31025";
        public static readonly set::TranslationEntry RESOURCE_ID_VALIDATION_MESSAGE = "10,31026";
        public static readonly set::TranslationEntry SELECTOR = "10,31027";
        public static readonly set::TranslationEntry PARAMETER_WRITING = "10,31028";
        public static readonly set::TranslationEntry EXECUTION_TIMES = "10,31029";
        public static readonly set::TranslationEntry LANGUAGE = "10,31030";
        public static readonly set::TranslationEntry PERIOD = "10,31031";
        public static readonly set::TranslationEntry START_DATE = "10,31032";

        /// <summary>
        /// This block continues the 31000 run directly from START_DATE at 31032, with
        /// RETRY_DURATION at 31033, through DETECTED at 31043.
        /// </summary>
        public static readonly set::TranslationEntry RETRY_DURATION = "10,31033";
        public static readonly set::TranslationEntry RETRY_INTERVAL = "10,31034";
        public static readonly set::TranslationEntry NO_TIME_DEFINED = "10,31035";
        public static readonly set::TranslationEntry NO_PARAMETER_DEFINED = "10,31036";
        public static readonly set::TranslationEntry EXECUTION_SCHEDULE = "10,31037";
        public static readonly set::TranslationEntry NEXT_EXECUTION = "10,31038";
        public static readonly set::TranslationEntry ENERGY_TABLE = "10,31039";
        public static readonly set::TranslationEntry ENERGY_CHART = "10,31040";
        public static readonly set::TranslationEntry TIME_AS_HOUR = "10,31041";
        public static readonly set::TranslationEntry CURRENT_SCHEDULER_STATUS = "10,31042";
        public static readonly set::TranslationEntry DETECTED = "10,31043";

        /// <summary>
        /// The four EMAIL_LIFE_TEST entries continue the same run, at 31044 to 31047. A new group
        /// 10 entry in this run would take 31048 next, provided no other member holds that pair.
        /// </summary>
        public static readonly set::TranslationEntry EMAIL_LIFE_TEST = "10,31044";
        public static readonly set::TranslationEntry EMAIL_LIFE_TEST_STARTING_HOUR = "10,31045";
        public static readonly set::TranslationEntry EMAIL_LIFE_TEST_INTERVAL = "10,31046";
        public static readonly set::TranslationEntry EMAIL_LIFE_TEST_RECIPIENT = "10,31047";

    }
}
