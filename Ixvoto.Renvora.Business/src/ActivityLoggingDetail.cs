/*
 * Reads and writes activity log rows in a SQL Server database, and maps network command codes to
 * logging actions. GetData builds a SELECT that joins each log entry to the translated names of
 * its action and its context in one language. It appends a parameterized clause for each filter
 * that is set, and turns every row into a read-only ActivityLoggingDetail. SaveData checks the
 * ActivityLoggingEnabled row in GenericSettings before it inserts anything. EnableActivityLogging
 * and DisableActivityLogging write that row and IsActivityLoggingEnabled reads it, so the on/off
 * state lives in the database, not in memory. Every database method opens its own connection and
 * closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Persistence;
using System.Data.SqlClient;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Business
{
    class ActivityLoggingDetail : IActivityLoggingDetail
    {
        /// <summary>
        /// Strings stored in GenericSettings.SetValue for the ActivityLoggingEnabled row. SaveData
        /// and IsActivityLoggingEnabled compare the value they read against these strings exactly.
        /// </summary>
        const string ACTIVITY_LOGGING_ENABLED_DB_VALUE = "1";
        const string ACTIVITY_LOGGING_DISABLED_DB_VALUE = "0";
        #region loggingCodes

        #region standardCommands

        /// <summary>
        /// Standard command codes, matched only by getCommandActionCodeForLogging. A code is the
        /// command parts joined by "-", so the parts {"1","1"} become "1-1".
        /// </summary>
        const string CMD_STRING_POWER_ON = "1-1";
        const string CMD_STRING_POWER_OFF = "1-0";
        const string CMD_STRING_LIGHT_ON = "2-1";
        const string CMD_STRING_LIGHT_OFF = "2-0";
        const string CMD_STRING_DEFROST = "3-1";
        const string CMD_STRING_LOCK_KEYBOARD = "0-1";
        const string CMD_STRING_UNLOCK_KEYBOARD = "0-0";
        const string CMD_STRING_CLOCK_SYNCRO = "4-1";

        #endregion

        #region extendedCommands

        /// <summary>
        /// The extended codes reuse strings from the standard set ("1-1" is also power on there).
        /// That is why they are matched in a separate switch, chosen by the isExtendedCommand flag,
        /// and never mixed with the standard codes.
        /// </summary>
        const string CMD_STRING_SOFT_START_ON = "0-1";
        const string CMD_STRING_SOFT_START_OFF = "0-0";
        const string CMD_STRING_RED_SETPOINT_ON = "1-1";
        const string CMD_STRING_RED_SETPOINT_OFF = "1-0";
        const string CMD_STRING_AUX_ON = "2-1";
        const string CMD_STRING_AUX_OFF = "2-0";
        const string CMD_STRING_CONT_CYCLE_ON = "3-1";
        const string CMD_STRING_CONT_CYCLE_OFF = "3-0";
        const string CMD_STRING_AUTOTUNING_ON = "4-1";
        const string CMD_STRING_AUTOTUNING_OFF = "4-0";
        const string CMD_STRING_START_CONTINUE_CYCLE_ON = "5-1";
        const string CMD_STRING_START_CONTINUE_CYCLE_ON2 = "6-1";
        const string CMD_STRING_STOP_CYCLE = "7-1";
        const string CMD_STRING_RESET_CYCLE = "8-1";
        const string CMD_STRING_EXIT_PROGRAM_MODE = "9-1";
        const string CMD_STRING_MUTE_ALARM = "10-1";
        const string CMD_STRING_RESET_PARAMETERS_FLAG = "11-1";
        const string CMD_STRING_FAN_ON = "12-1";
        const string CMD_STRING_FAN_OFF = "12-0";
        const string CMD_STRING_CUSTOMIZABLE_COMMAND = "13-1";
        const string CMD_STRING_CUSTOMIZABLE_COMMAND_ON = "14-1";
        const string CMD_STRING_CUSTOMIZABLE_COMMAND_OFF = "14-0";
        const string CMD_STRING_NIGHT_DAY_FUNCTION_ON = "15-1";
        const string CMD_STRING_NIGHT_DAY_FUNCTION_OFF = "15-0";
        const string CMD_STRING_STANDBY_MODE = "16-1";
        const string CMD_STRING_HEAT_MODE = "17-0";
        const string CMD_STRING_COOL_MODE = "18-1";

        #endregion

        #endregion

        /// <summary>
        /// Row values are set once by the private constructor and exposed read-only through the
        /// interface properties below.
        /// </summary>
        int _id;
        string _groupName;
        string _userName;
        string _action;
        string _functionality;
        DateTime _date;
        string _description;

        /// <summary>
        /// Passes a newly constructed ActivityLoggingFilter, so which filters apply depends on that
        /// filter's default property values.
        /// </summary>
        internal static IList<IActivityLoggingDetail> GetData(int languageID)
        {
            ActivityLoggingFilter theFilter = new ActivityLoggingFilter();
            return GetData(theFilter, languageID);
        }

        /// <summary>
        /// Builds the query text step by step, adding parameters as clauses are appended, then
        /// reads all rows into a list. The list is empty when no row matches. Database exceptions
        /// reach the caller after the finally block has closed the reader and the connection.
        /// </summary>
        internal static IList<IActivityLoggingDetail> GetData(IActivityLoggingFilter theFilter, int languageID)
        {
            List<IActivityLoggingDetail> list = new List<IActivityLoggingDetail>();
            SqlConnection connection = null;
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);

                // Both string joins must match the requested language and module 1. A log row
                // therefore appears only when its action and its context both have a string for
                // that language; the inner joins drop any row that lacks one.
                string cmdText = " SELECT ld.ID, ld.Description Description, ld.DateAndTime DateAndTime, ld.GroupName GroupName, ld.UserName UserName, lcaString.StringText action, lcString.StringText functionality " +
                            "   FROM LoggingData ld JOIN LoggingContextActions lca ON ld.IDLogginContextActions = lca.ID " +
                            "                               JOIN LoggingContext lc ON lca.IDLoggingContext = lc.ID " +
                            "                               JOIN ModulesStrings lcaString ON lca.IDDictionary = lcaString.IDDictionary " +
                            "                               JOIN ModulesStrings lcString ON lc.IDDictionary = lcString.IDDictionary " +
                            "  WHERE lcaString.IDLanguage = @Ref_IdLanguage " +
                            "      AND lcString.IDLanguage = @Ref_IdLanguage " +
                            "      AND lcString.IDModule = 1 " +
                            "  AND lcaString.IDModule = 1 ";
                // Parameters are attached before CommandText is assigned. The filter clauses below
                // keep appending to cmdText, and the finished text is set on the command only just
                // before execution.
                command = connection.CreateCommand();
                command.Parameters.Add("@Ref_IdLanguage", System.Data.SqlDbType.Int);
                command.Parameters["@Ref_IdLanguage"].Value = languageID;

                // A null, empty or whitespace-only name adds no filter. Otherwise the name is
                // trimmed before the comparison, so " bob " matches rows stored as "bob".
                if (theFilter.UserName != null && theFilter.UserName.Trim() != String.Empty)
                {
                    cmdText += "     AND ld.UserName = @UserName ";
                    command.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar);
                    command.Parameters["@UserName"].Value = theFilter.UserName.Trim();
                }

                // The action filter and the functionality filter exclude each other. When ActionID
                // is positive, FunctionalityID is ignored, because each action row already links
                // to one context through IDLoggingContext. A zero or negative ID means no filter.
                if (theFilter.ActionID != null && theFilter.ActionID > 0)
                {
                    cmdText += "     AND lca.ID = @Ref_IdAction ";
                    command.Parameters.Add("@Ref_IdAction", System.Data.SqlDbType.Int);
                    command.Parameters["@Ref_IdAction"].Value = theFilter.ActionID.Value;
                }
                else if (theFilter.FunctionalityID != null && theFilter.FunctionalityID > 0)
                {
                    cmdText += " AND lc.ID = @Ref_IdFunctionality ";
                    command.Parameters.Add("@Ref_IdFunctionality", System.Data.SqlDbType.Int);
                    command.Parameters["@Ref_IdFunctionality"].Value = theFilter.FunctionalityID.Value;
                }

                // Both date bounds are inclusive, and either can be set without the other to give
                // an open-ended range.
                if (theFilter.FromDateTime != null)
                {
                    cmdText += " AND ld.DateAndTime >= @Ref_IdDateFrom ";
                    command.Parameters.Add("@Ref_IdDateFrom", System.Data.SqlDbType.DateTime);
                    command.Parameters["@Ref_IdDateFrom"].Value = theFilter.FromDateTime.Value;
                }

                if (theFilter.ToDateTime != null)
                {
                    cmdText += " AND ld.DateAndTime <= @Ref_IdDateTo ";
                    command.Parameters.Add("@Ref_IdDateTo", System.Data.SqlDbType.DateTime);
                    command.Parameters["@Ref_IdDateTo"].Value = theFilter.ToDateTime.Value;
                }

                command.CommandText = cmdText;

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int tempId = 0;
                    string tempGroupName = String.Empty;
                    string tempUserName = String.Empty;
                    DateTime tempDateAndTime = DateTime.MinValue;
                    string tempAction = String.Empty;
                    string tempFunctionality = String.Empty;
                    string tempDescription = String.Empty;

                    // Column ordinals follow the SELECT list: 0 ID, 1 Description, 2 DateAndTime,
                    // 3 GroupName, 4 UserName, 5 action, 6 functionality. A NULL column keeps its
                    // default: 0, an empty string, or DateTime.MinValue.
                    if (!reader.GetSqlInt32(0).IsNull)
                    {
                        tempId = reader.GetSqlInt32(0).Value;
                    }

                    if (!reader.GetSqlString(1).IsNull)
                    {
                        tempDescription = reader.GetSqlString(1).Value;
                    }

                    if (!reader.GetSqlDateTime(2).IsNull)
                    {
                        tempDateAndTime = reader.GetSqlDateTime(2).Value;
                    }

                    if (!reader.GetSqlString(3).IsNull)
                    {
                        tempGroupName = reader.GetSqlString(3).Value;
                    }

                    if (!reader.GetSqlString(4).IsNull)
                    {
                        tempUserName = reader.GetSqlString(4).Value;
                    }

                    if (!reader.GetSqlString(5).IsNull)
                    {
                        tempAction = reader.GetSqlString(5).Value;
                    }

                    if (!reader.GetSqlString(6).IsNull)
                    {
                        tempFunctionality = reader.GetSqlString(6).Value;
                    }

                    // Note the constructor's argument order: the date comes before action,
                    // functionality and description, unlike the column order.
                    ActivityLoggingDetail loggingDetail = new ActivityLoggingDetail(tempId, tempGroupName, tempUserName, tempDateAndTime, tempAction, tempFunctionality, tempDescription);
                    list.Add(loggingDetail);
                }
            }
            finally
            {
                // Runs on success and on exception alike. The reader is closed before the
                // connection it reads from.
                ADONETHelper.SQLServer.CloseReader(reader);
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            return list;
        }

        /// <summary>
        /// Writes one log row for the given action, unless the database setting says logging is
        /// off. Any exception is traced and swallowed, so a failed log write never reaches the
        /// caller.
        /// </summary>
        internal static void SaveData(string groupName, string userName, ActivityFunctionalityEnumeratedAction actionType, string description)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            SqlCommand command2 = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);

                string getLoggingState = " SELECT SetValue FROM GenericSettings WHERE Name = 'ActivityLoggingEnabled' ";

                command2 = connection.CreateCommand();
                command2.CommandText = getLoggingState;

                // ExecuteScalar returns null when there is no ActivityLoggingEnabled row, and the
                // null passes through the string cast.
                string currentLoggingState = (string)command2.ExecuteScalar();

                // A missing setting or "0" skips the insert. Any other stored value, not only "1",
                // lets the insert go ahead.
                if (currentLoggingState == null || currentLoggingState == ACTIVITY_LOGGING_DISABLED_DB_VALUE)
                {
                    //activity logging is disabled, and therefore the log will not be created
                    return;
                }

                //insert the values in the db
                String cmdText = " insert into LoggingData(DateAndTime,GroupName,UserName,IDLogginContextActions,Description) " +
                                                               "VALUES (@CurrentDate,@GroupName,@UserName,@ActionId,@Description) ";

                command = connection.CreateCommand();
                command.Parameters.Add("@CurrentDate", System.Data.SqlDbType.DateTime);
                // The timestamp comes from the local clock of this process, not from the database
                // server.
                command.Parameters["@CurrentDate"].Value = DateTime.Now;
                command.Parameters.Add("@GroupName", System.Data.SqlDbType.NVarChar);
                command.Parameters["@GroupName"].Value = groupName;
                command.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar);
                command.Parameters["@UserName"].Value = userName;
                command.Parameters.Add("@ActionId", System.Data.SqlDbType.Int);
                // The enum's numeric value is stored as IDLogginContextActions. Each enum member's
                // number must match an ID in LoggingContextActions, or GetData's join will not
                // find the row.
                command.Parameters["@ActionId"].Value = Convert.ToInt32(actionType);
                command.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar);

                //the description lenght should not exceed 255 chars
                if (description.Length > 255)
                {
                    // A 300-character description is stored as its first 255 characters; a shorter
                    // one is stored unchanged.
                    description = description.Substring(0, 255);
                }

                command.Parameters["@Description"].Value = description;

                command.CommandText = cmdText;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The inner try stops a failing tracer from throwing out of the catch block.
                try
                {
                    Tracer.Trace(TraceLevel.Error, ".SaveData(String, String, ActivityFunctionalityEnumeratedAction, description) - Error writing log to db.", e);
                }
                catch { }
            }
            finally
            {
                // Also runs on the early return for disabled logging, so the connection is closed
                // on that path too.
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
        }

        internal static void EnableActivityLogging()
        {
            switchActivityLoggingStatus(true);
        }

        internal static void DisableActivityLogging()
        {
            switchActivityLoggingStatus(false);
        }

        /// <summary>
        /// Maps true to "1" and false to "0", then updates the existing setting row. If no
        /// ActivityLoggingEnabled row exists, the UPDATE touches nothing and no row is inserted, so
        /// reads still find no setting. Database errors reach the caller.
        /// </summary>
        private static void switchActivityLoggingStatus(bool enable)
        {
            string value = enable ? ACTIVITY_LOGGING_ENABLED_DB_VALUE : ACTIVITY_LOGGING_DISABLED_DB_VALUE;

            SqlConnection connection = null;
            SqlCommand command = null;
            try
            {
                //writes the value in the database
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);
                command = connection.CreateCommand();
                string setLoggingState = " UPDATE GenericSettings SET SetValue = @Value WHERE Name = 'ActivityLoggingEnabled' ";
                command.CommandText = setLoggingState;

                command.Parameters.Add("@Value", System.Data.SqlDbType.NVarChar);
                command.Parameters["@Value"].Value = value;

                command.ExecuteNonQuery();
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
        }

        /// <summary>
        /// Reads the same setting that SaveData checks, on a fresh connection.
        /// </summary>
        internal static bool IsActivityLoggingEnabled()
        {
            string currentLoggingState;
            SqlConnection connection = null;
            SqlCommand command = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);
                string getLoggingState = " SELECT SetValue FROM GenericSettings WHERE Name = 'ActivityLoggingEnabled' ";

                command = connection.CreateCommand();
                command.CommandText = getLoggingState;

                currentLoggingState = (string)command.ExecuteScalar();
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }

            // True only for exactly "1". A missing row or any other value gives false.
            if (currentLoggingState != null && currentLoggingState == ACTIVITY_LOGGING_ENABLED_DB_VALUE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the highest IDNetConfig in VirtualConfHist, or 0 when the table has no rows or
        /// the maximum is not positive. Database errors reach the caller.
        /// </summary>
        internal static int GetMaxIdNetConfig()
        {
            int? retValue;
            SqlConnection connection = null;
            SqlCommand command = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);
                string getMaxIdNetConfig = " SELECT MAX(IDNetConfig) FROM VirtualConfHist ";

                command = connection.CreateCommand();
                command.CommandText = getMaxIdNetConfig;

                object commandResult = command.ExecuteScalar();

                // MAX over zero rows returns DBNull, which is mapped to 0 here. Otherwise the
                // boxed int is unboxed into the nullable.
                retValue = commandResult != DBNull.Value ? (int?)commandResult : 0;
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }

            // A maximum of zero or below is also reported as 0, so callers get 0 for both "none"
            // and "non-positive".
            if (retValue.HasValue && retValue.Value > 0)
            {
                return retValue.Value;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Joins the parts with "-" and looks the code up in the table chosen by the flag. For
        /// example, {"12","0"} with isExtendedCommand true becomes "12-0" and gives
        /// FAN_OFF_COMMAND. With the flag false, the same code is not in the standard table and
        /// gives UNKNOWN_COMMAND, as does any unmatched code such as "1-1-0".
        /// </summary>
        internal static ActivityFunctionalityEnumeratedAction getActivityActionFromNetCommandCode(string[] cmd, bool isExtendedCommand)
        {
            ActivityFunctionalityEnumeratedAction returnValue = ActivityFunctionalityEnumeratedAction.UNKNOWN_COMMAND;
            string commandCode = string.Join("-", cmd);

            if (isExtendedCommand)
            {
                returnValue = getExtendedCommandActionCodeForLogging(commandCode);
            }
            else
            {
                returnValue = getCommandActionCodeForLogging(commandCode);
            }

            return returnValue;
        }

        /// <summary>
        /// Switch over the extended codes. Case labels must stay unique within this switch, which
        /// the compiler enforces for the constant strings.
        /// </summary>
        private static ActivityFunctionalityEnumeratedAction getExtendedCommandActionCodeForLogging(string commandCode)
        {
            ActivityFunctionalityEnumeratedAction returnValue;

            switch (commandCode)
            {
                case CMD_STRING_SOFT_START_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.SOFT_START_ON_COMMAND;
                    break;
                case CMD_STRING_SOFT_START_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.SOFT_START_OFF_COMMAND;
                    break;
                case CMD_STRING_RED_SETPOINT_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.RED_SETPOINT_ON_COMMAND;
                    break;
                case CMD_STRING_RED_SETPOINT_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.RED_SETPOINT_OFF_COMMAND;
                    break;
                case CMD_STRING_AUX_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.AUX_ON_COMMAND;
                    break;
                case CMD_STRING_AUX_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.AUX_OFF_COMMAND;
                    break;
                // "3-1" gives NetworkCommandsCyclicRegulatorOn, while "5-1" and "6-1" below give
                // two further, distinct cycle actions.
                case CMD_STRING_CONT_CYCLE_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.NetworkCommandsCyclicRegulatorOn;
                    break;
                case CMD_STRING_CONT_CYCLE_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.NetworkCommandsCyclicRegulatorOff;
                    break;
                case CMD_STRING_AUTOTUNING_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.AUTOTUNING_ON_COMMAND;
                    break;
                case CMD_STRING_AUTOTUNING_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.AUTOTUNING_OFF_COMMAND;
                    break;
                case CMD_STRING_START_CONTINUE_CYCLE_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.CONT_CYCLE_ON_COMMAND;
                    break;
                case CMD_STRING_START_CONTINUE_CYCLE_ON2:
                    returnValue = ActivityFunctionalityEnumeratedAction.START_CONTINUE_CYCLE_ON_COMMAND;
                    break;
                case CMD_STRING_STOP_CYCLE:
                    returnValue = ActivityFunctionalityEnumeratedAction.STOP_CYCLE_COMMAND;
                    break;
                case CMD_STRING_RESET_CYCLE:
                    returnValue = ActivityFunctionalityEnumeratedAction.RESET_CYCLE_COMMAND;
                    break;
                case CMD_STRING_EXIT_PROGRAM_MODE:
                    returnValue = ActivityFunctionalityEnumeratedAction.EXIT_PROGRAM_MODE_COMMAND;
                    break;
                case CMD_STRING_MUTE_ALARM:
                    returnValue = ActivityFunctionalityEnumeratedAction.MUTE_ALARM_COMMAND;
                    break;
                case CMD_STRING_RESET_PARAMETERS_FLAG:
                    returnValue = ActivityFunctionalityEnumeratedAction.RESET_PARAMETERS_FLAG_COMMAND;
                    break;
                case CMD_STRING_FAN_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.FAN_ON_COMMAND;
                    break;
                case CMD_STRING_FAN_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.FAN_OFF_COMMAND;
                    break;
                case CMD_STRING_CUSTOMIZABLE_COMMAND:
                    returnValue = ActivityFunctionalityEnumeratedAction.CUSTOM_COMMAND;
                    break;
                case CMD_STRING_CUSTOMIZABLE_COMMAND_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.CUSTOM_COMMAND_ON;
                    break;
                case CMD_STRING_CUSTOMIZABLE_COMMAND_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.CUSTOM_COMMAND_OFF;
                    break;
                case CMD_STRING_NIGHT_DAY_FUNCTION_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.NIGHT_DAY_FUNCTION_ON_COMMAND;
                    break;
                case CMD_STRING_NIGHT_DAY_FUNCTION_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.NIGHT_DAY_FUNCTION_OFF_COMMAND;
                    break;
                case CMD_STRING_STANDBY_MODE:
                    returnValue = ActivityFunctionalityEnumeratedAction.STANDBY_MODE_COMMAND;
                    break;
                case CMD_STRING_HEAT_MODE:
                    returnValue = ActivityFunctionalityEnumeratedAction.HEAT_MODE_COMMAND;
                    break;
                case CMD_STRING_COOL_MODE:
                    returnValue = ActivityFunctionalityEnumeratedAction.COOL_MODE_COMMAND;
                    break;
                // Any code outside the extended table, including standard-only codes such as "4-1"
                // is not (it maps to autotuning here), falls through to UNKNOWN_COMMAND.
                default:
                    returnValue = ActivityFunctionalityEnumeratedAction.UNKNOWN_COMMAND;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Switch over the standard codes. Here "0-1" and "0-0" mean keyboard lock and unlock,
        /// whereas the extended table reads them as soft start.
        /// </summary>
        private static ActivityFunctionalityEnumeratedAction getCommandActionCodeForLogging(string commandCode)
        {
            ActivityFunctionalityEnumeratedAction returnValue;

            switch (commandCode)
            {
                case CMD_STRING_POWER_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.POWER_ON_COMMAND;
                    break;
                case CMD_STRING_POWER_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.POWER_OFF_COMMAND;
                    break;
                case CMD_STRING_LIGHT_ON:
                    returnValue = ActivityFunctionalityEnumeratedAction.LIGHT_ON_COMMAND;
                    break;
                case CMD_STRING_LIGHT_OFF:
                    returnValue = ActivityFunctionalityEnumeratedAction.LIGHT_OFF_COMMAND;
                    break;
                case CMD_STRING_DEFROST:
                    returnValue = ActivityFunctionalityEnumeratedAction.DEFROST_COMMAND;
                    break;
                case CMD_STRING_LOCK_KEYBOARD:
                    returnValue = ActivityFunctionalityEnumeratedAction.LOCK_KEYBOARD_COMMAND;
                    break;
                case CMD_STRING_UNLOCK_KEYBOARD:
                    returnValue = ActivityFunctionalityEnumeratedAction.UNLOCK_KEYBOARD_COMMAND;
                    break;
                case CMD_STRING_CLOCK_SYNCRO:
                    returnValue = ActivityFunctionalityEnumeratedAction.CLOCK_SYNCRO_COMMAND;
                    break;
                // Codes with no standard meaning, for example "12-0", give UNKNOWN_COMMAND.
                default:
                    returnValue = ActivityFunctionalityEnumeratedAction.UNKNOWN_COMMAND;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Private, so instances are created only by GetData, one for each row read.
        /// </summary>
        private ActivityLoggingDetail(int id, string groupName, string userName, DateTime dateAndTime, string action, string functionality, string description)
        {
            _id = id;
            _groupName = groupName;
            _userName = userName;
            _date = dateAndTime;
            _action = action;
            _functionality = functionality;
            _description = description;
        }


        #region IActivityLoggingDetail - Implementation

        /// <summary>
        /// Each property returns the value captured at construction; nothing can change it
        /// afterwards.
        /// </summary>
        public int ID
        {
            get
            {
                return _id;
            }
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
        }

        public string Functionality
        {
            get
            {
                return _functionality;
            }
        }

        public string Action
        {
            get
            {
                return _action;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }
        #endregion
    }
}
