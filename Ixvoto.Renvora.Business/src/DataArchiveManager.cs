/*
 * Restores archived plant data from monthly text files in a backup folder into the archive SQL
 * Server database, and reports what can be restored and what already was. The folder comes from
 * the BackupDir setting in most methods, and every monthly file name is read as a prefix followed
 * by a yyyyMM stamp. ReadAvailablePeriod runs checkFilesStructure before it scans the names for
 * the earliest and latest month. GetTotalRestoreFilesSize adds up the file sizes inside a range,
 * and RestoreDatabase turns the file kinds found in the range into an insert type and calls
 * st_LoadDBRestore. ReadRestoreDBInfo reads back the range, plant data and insert type through
 * st_GetInfoDBRestore. ActivityLoggingFilter is a separate holder of optional filter values, where
 * null means the criterion is not set.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using Ixvoto.Renvora.Persistence;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Holds only static members and no instance state; the settings are looked up through
    /// GenericSettingsManager on each call, so a changed BackupDir is used on the next call.
    /// </summary>
    public class DataArchiveManager
    {
        /// <summary>
        /// Fallback used by ReadSettings when MaxTotalFilesSizeForImport is missing or not an
        /// integer; nothing in this class compares it with a size, so its unit is not fixed here.
        /// </summary>
        private const int DEFAULT_MAX_TOTAL_FILES_SIZE_FOR_IMPORT = 800; 
        /// <summary>
        /// checkFilesStructure requires all three plant files to exist and be non-empty, and
        /// RestoreDatabase appends their names to its error text for return codes 200 to 499.
        /// </summary>
        private const string PLANT_FILE_001 = "PlantName.txt";
        private const string PLANT_FILE_002 = "VirtConfHist.txt";
        private const string PLANT_FILE_003 = "VirtConfxVirtInst.txt";
        /// <summary>
        /// After these prefixes, the rest of a monthly file name up to ".txt" must be a yyyyMM
        /// stamp, because each parser appends "01" and calls ParseExact; "HistData_202403.txt"
        /// becomes "20240301", which is 1 March 2024.
        /// </summary>
        private const string FLASH_ALARM_FILE_PREFIX = "FlashAlarms_";
        private const string HIST_DATA_FILE_PREFIX = "HistData_";

        #region checkFilesStructure
        /// <summary>
        /// Returns true only when the folder exists, the three plant files are non-empty, no file
        /// under a checked prefix is empty, and at least one checked prefix matched a file. With
        /// both flags true, two non-empty HistData files and no FlashAlarms files, it returns true;
        /// with both flags false it returns false.
        /// </summary>
        public static bool checkFilesStructure(string baseFolder, bool checkHistoricalDataFiles, bool checkFlashAlarmsFiles)
        {
            FileInfo fileInfo = null;
            FileInfo[] files = null;
            // Both start true so that a kind that is not checked counts as having no files in the
            // final test.
            bool bEmptyHistDataFiles = true;
            bool bEmptyFlashAlarmsFiles = true;

            DirectoryInfo dirInfo = new DirectoryInfo(baseFolder);

            // controllo esistenza e vuotezza altri file

            if (!dirInfo.Exists) { return false; }

            // The || short-circuits, so Length is never read on a file that does not exist.
            fileInfo = new FileInfo(Path.Combine(baseFolder, PLANT_FILE_001));
            if (!fileInfo.Exists || fileInfo.Length == 0) { return false; }

            fileInfo = new FileInfo(Path.Combine(baseFolder, PLANT_FILE_002));
            if (!fileInfo.Exists || fileInfo.Length == 0) { return false; }

            fileInfo = new FileInfo(Path.Combine(baseFolder, PLANT_FILE_003));
            if (!fileInfo.Exists || fileInfo.Length == 0) { return false; }

            #region FlashAlarms Files
            if (checkFlashAlarmsFiles)
            {
                // The pattern prefix + "*" matches any extension, so every file with the prefix,
                // not just .txt files, goes through the emptiness test.
                files = dirInfo.GetFiles(FLASH_ALARM_FILE_PREFIX + "*");
                if (files.Length == 0) { bEmptyFlashAlarmsFiles = true; }
                else { bEmptyFlashAlarmsFiles = false; }
                foreach (FileInfo fileInfItem in files)
                {
                    // One zero-length monthly file rejects the whole folder, even if every other
                    // file is valid.
                    if (fileInfItem.Length == 0) { return false; }
                }
            }
            #endregion


            #region HistoricalData Files
            if (checkHistoricalDataFiles)
            {
                files = dirInfo.GetFiles(HIST_DATA_FILE_PREFIX + "*");
                if (files.Length == 0) { bEmptyHistDataFiles = true; }
                else { bEmptyHistDataFiles = false; }
                foreach (FileInfo fileInfItem in files)
                {
                    if (fileInfItem.Length == 0) { return false; }
                }
            }
            #endregion

            // Plant files alone are not enough; at least one monthly file of a checked kind must
            // be present.
            if (bEmptyHistDataFiles && bEmptyFlashAlarmsFiles)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region GetTotalRestoreFilesSize
        /// <summary>
        /// Calcola la dimensione in bytes dei file da importare nel database.
        /// </summary>
        /// <param name="checkHistoricalDataFiles"></param>
        /// <param name="checkFlashAlarmsFiles"></param>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        /// <returns></returns>
        public static long GetTotalRestoreFilesSize(bool checkHistoricalDataFiles, bool checkFlashAlarmsFiles, DateTime minDate, DateTime maxDate)
        {
            string importFilesPath = string.Empty;
            FileInfo fileInfo = null;
            FileInfo[] files = null;
            DirectoryInfo dirInfo = null;
            long totalLength = 0;
            string sDate = string.Empty;
            DateTime dtDate;
            
            // The folder comes from the BackupDir setting, not from a parameter. A missing or
            // blank setting, or a missing folder, returns 0, which callers cannot tell apart from
            // having no files in range.
            GenericSetting gSetting = GenericSettingsManager.GetGenericSetting("BackupDir");
            if (gSetting == null || gSetting.Value == null || gSetting.Value.Trim().Length == 0)
            {
                return 0;
            }

            importFilesPath = gSetting.Value.Trim();

            dirInfo = new DirectoryInfo(importFilesPath);
            if (!dirInfo.Exists)
            {
                return 0;
            }

            if (checkHistoricalDataFiles)
            {
                files = dirInfo.GetFiles(HIST_DATA_FILE_PREFIX + "*");
                foreach (FileInfo fileInfItem in files)
                {
                    // Verifico che il file sia compreso nel periodo richiesto
                    sDate = StringHelper.ToUpperInvariant(fileInfItem.Name).Trim();
                    // Upper-casing first lets ".TXT" and the upper-cased prefix be removed
                    // whatever the file's case. If the rest is not yyyyMM, ParseExact throws
                    // FormatException, and this method does not catch it.
                    sDate = sDate.Replace(".TXT", string.Empty);
                    sDate = sDate.Replace(StringHelper.ToUpperInvariant(HIST_DATA_FILE_PREFIX), string.Empty);
                    sDate = sDate + "01";
                    dtDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    // The bounds are inclusive and each file is dated on the first of its month.
                    // With maxDate of 15 March 2024 the March file counts; with minDate of 15
                    // March it does not.
                    if (dtDate >= minDate && dtDate <= maxDate)
                    {
                        totalLength += fileInfItem.Length;
                    }
                }
            }

            // Sizes of both kinds go into one total, so the result cannot show how much comes from
            // each kind.
            if (checkFlashAlarmsFiles)
            {
                files = dirInfo.GetFiles(FLASH_ALARM_FILE_PREFIX + "*");
                foreach (FileInfo fileInfItem in files)
                {
                    // Verifico che il file sia compreso nel periodo richiesto
                    sDate = StringHelper.ToUpperInvariant(fileInfItem.Name).Trim();
                    sDate = sDate.Replace(".TXT", string.Empty);
                    sDate = sDate.Replace(StringHelper.ToUpperInvariant(FLASH_ALARM_FILE_PREFIX), string.Empty);
                    sDate = sDate + "01";
                    dtDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    if (dtDate >= minDate && dtDate <= maxDate)
                    {
                        totalLength += fileInfItem.Length;
                    }
                }
            }
            return totalLength;
        }
        #endregion

        #region ReadRestoreDBInfo
        /// <summary>
        /// Ricava le informazioni sui dati presenti del DB da importare.
        /// </summary>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        /// <param name="plantType"></param>
        /// <param name="plantName"></param>
        /// <param name="plantDescription"></param>
        /// <returns>True se la stored procedure che ricava i dati ha funzionato correttamente,
        /// False altrimenti.</returns>
        public static bool ReadRestoreDBInfo(out DateTime minDate, out DateTime maxDate,
                                             out string plantType, out string plantName, out string plantDescription,
                                             out bool historicalDataRestored, out bool flashAlarmsRestored)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            bool bRetVal = false;
            string sDate = string.Empty;
            int ret = -1;
            int storedInsertType = -1;
            Object oValue = null;

            // These are the values left when the procedure fails or throws: an empty range, where
            // minDate is later than maxDate, and no data kinds restored.
            minDate = DateTime.MaxValue;
            maxDate = DateTime.MinValue;
            plantType = string.Empty;
            plantName = string.Empty;
            plantDescription = string.Empty;
            historicalDataRestored = false;
            flashAlarmsRestored = false;

            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Archive);

                command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "st_GetInfoDBRestore";

                command.Parameters.Add("@MinDate", SqlDbType.Char, 6);
                command.Parameters.Add("@MaxDate", SqlDbType.Char, 6);
                command.Parameters.Add("@PlantType", SqlDbType.Int);
                command.Parameters.Add("@PlantName", SqlDbType.VarChar, 50);
                command.Parameters.Add("@PlantDescription", SqlDbType.VarChar, 50);
                command.Parameters.Add("@InsertType", SqlDbType.Int);
                // The loop runs before @ReturnValue is added, so only the six parameters above
                // become Output and @ReturnValue keeps its ReturnValue direction.
                foreach (SqlParameter commandPar in command.Parameters)
                {
                    commandPar.Direction = ParameterDirection.Output;
                }

                command.Parameters.Add("@ReturnValue", SqlDbType.Int);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Parameters["@MinDate"].Value = "noval";
                command.Parameters["@MaxDate"].Value = "noval";
                command.Parameters["@PlantType"].Value = 0;
                command.Parameters["@PlantName"].Value = "noval";
                command.Parameters["@PlantDescription"].Value = "noval";
                command.Parameters["@InsertType"].Value = 0;

                command.ExecuteNonQuery();

                // Only a return code of 0 counts as success. Any other code keeps the defaults and
                // returns false without a trace entry.
                if (command.Parameters["@ReturnValue"].Value.ToString() == "0")
                {
                    bRetVal = true;
                    // The dates come back as yyyyMM and are widened to month starts in the same
                    // way as the file names, so they compare directly with the file dates used
                    // elsewhere.
                    sDate = command.Parameters["@MinDate"].Value.ToString();
                    sDate = sDate + "01";
                    minDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    sDate = command.Parameters["@MaxDate"].Value.ToString();
                    sDate = sDate + "01";
                    maxDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    ret = Convert.ToInt32(command.Parameters["@PlantType"].Value);
                    // Any plant type code other than 0, 1 or 4 leaves plantType empty.
                    if (ret == 0) plantType = "NET";
                    else if (ret == 1) plantType = "COMPACT";
                    else if (ret == 4) plantType = "TWIN";
                    // PlantName is converted with ToString directly, so a DBNull name becomes an
                    // empty string; the description gets an explicit DBNull check instead.
                    plantName = command.Parameters["@PlantName"].Value.ToString();
                    oValue = command.Parameters["@PlantDescription"].Value;
                    if (oValue != null && oValue != DBNull.Value)
                    {
                        plantDescription = oValue.ToString();
                    }
                    storedInsertType = Convert.ToInt32(command.Parameters["@InsertType"].Value);

                    // Uses the same encoding RestoreDatabase sends: 0 means both kinds, 1
                    // historical data only, 2 flash alarms only. Any other value leaves both flags
                    // false while the method still returns true.
                    if (storedInsertType == 0)
                    {
                        historicalDataRestored = true;
                        flashAlarmsRestored = true;
                    }
                    else if (storedInsertType == 1)
                    {
                        historicalDataRestored = true;
                        flashAlarmsRestored = false;
                    }
                    else if (storedInsertType == 2)
                    {
                        historicalDataRestored = false;
                        flashAlarmsRestored = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // bRetVal was already true before the parsing, so it is reset here. Out values
                // assigned before the exception keep their new values; for example, minDate may be
                // set while maxDate is still DateTime.MinValue.
                bRetVal = false;
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error,
                             "ReadRestoreDBInfo(): error while executing the stored procedure st_GetInfoDBRestore.",
                             ex);
            }
            finally
            {
                // This runs even when GetConnection threw, in which case connection is still null.
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            return bRetVal;
        }
        #endregion

        #region RestoreDatabase
        /// <summary>
        /// Personalizza la stored procedure "st_LoadDBRestore" per il ripristino dei dati da files.
        /// </summary>
        /// <param name="importFilesPath"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="restoreHistoricalDataFiles"></param>
        /// <param name="restoreFlashAlarmsFiles"></param>
        /// <param name="errorMessage"></param>
        /// <returns>True se la stored procedure che legge i dati era SENZA errori,
        /// False altrimenti.</returns>
        public static bool RestoreDatabase(string cultureCode,
                                           string importFilesPath, DateTime dateFrom, DateTime dateTo,
                                           bool restoreHistoricalDataFiles, bool restoreFlashAlarmsFiles,
                                           out string errorMessage)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            bool bRetVal = false;
            string resultMessage = string.Empty;
            int ret = -1;
            bool bHistDataFilesExist = false;
            bool bFlashAlarmsFilesExist = false;
            string cmdText = string.Empty;

            errorMessage = string.Empty;

            try
            {
                // Uses the Archive data source, the same one ReadRestoreDBInfo queries.
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.Archive);

                command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "st_LoadDBRestore";

                command.Parameters.Add("@BackupDir", SqlDbType.VarChar, 256);
                command.Parameters.Add("@StartAnnoMese", SqlDbType.Char, 6);
                command.Parameters.Add("@EndAnnoMese", SqlDbType.Char, 6);
                command.Parameters.Add("@InsertType", SqlDbType.Int);
                command.Parameters.Add("@PlantType", SqlDbType.Int);

                command.Parameters.Add("@ReturnValue", SqlDbType.Int);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Parameters["@BackupDir"].Value = importFilesPath;
                // Only year and month reach the procedure, but existDataFiles below compares full
                // dates. With dateFrom of 15 March, March is sent as the start month, yet the
                // March file does not count as existing.
                command.Parameters["@StartAnnoMese"].Value = dateFrom.ToString("yyyyMM");
                command.Parameters["@EndAnnoMese"].Value = dateTo.ToString("yyyyMM");
                // Fixed plant type 1, which ReadRestoreDBInfo reports as "COMPACT".
                command.Parameters["@PlantType"].Value = 1;	// Compact

                // Both kinds are checked whatever the request flags, but the results are only used
                // when both kinds are requested.
                bHistDataFilesExist = existDataFiles(importFilesPath, HIST_DATA_FILE_PREFIX, dateFrom, dateTo);
                bFlashAlarmsFilesExist = existDataFiles(importFilesPath, FLASH_ALARM_FILE_PREFIX, dateFrom, dateTo);

                // When both kinds are requested, the insert type narrows to the kinds that have
                // files in range: 0 if both do, 1 if only historical data does, 2 if only flash
                // alarms do, and 0 if neither does. A single requested kind sets 1 or 2 even
                // without files. No request leaves 0, the same as both.
                ret = 0;
                if (restoreHistoricalDataFiles && restoreFlashAlarmsFiles)
                {
                    if (bHistDataFilesExist && bFlashAlarmsFilesExist) ret = 0;
                    else if (bHistDataFilesExist) ret = 1;
                    else if (bFlashAlarmsFilesExist) ret = 2;
                }
                else if (restoreHistoricalDataFiles)
                {
                    ret = 1;
                }
                else if (restoreFlashAlarmsFiles)
                {
                    ret = 2;
                }

                command.Parameters["@InsertType"].Value = ret;
                // Allows up to 300 seconds instead of the SqlCommand default of 30, since the
                // procedure loads whole files.
                command.CommandTimeout = 300;

                cmdText = "st_LoadDBRestore({0},{1},{2},{3},{4})";
                // This string only goes to the trace; it is not executed, and the call goes
                // through the parameters above.
                cmdText = string.Format(cmdText, importFilesPath, 
                                        dateFrom.ToString("yyyyMM"), dateTo.ToString("yyyyMM"),
                                        ret, 1);
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Info,
                             "RESTORE ARCHIVE DATABASE: going to call stored procedure " + cmdText);

                command.ExecuteNonQuery();
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Info,
                             "RESTORE ARCHIVE DATABASE: stored procedure st_LoadDBRestore executed successfully");

                // The procedure's return value is only available after ExecuteNonQuery has
                // finished. Non-zero codes are grouped by hundreds to pick the second half of the
                // message.
                ret = Convert.ToInt32(command.Parameters["@ReturnValue"].Value);
                if (ret == 0)
                {
                    bRetVal = true;
                }
                else
                {
                    bRetVal = false;
                    errorMessage = DictionaryFacade.GetDictionaryItem(cultureCode, 1, 871);
                    errorMessage = errorMessage + ": ";
                    // For example, 305 gives dictionary item 871, then ": ", then item 872, then "
                    // VirtConfHist.txt". Codes 1 to 99, negative codes and codes of 800 or more
                    // get "?".
                    if (ret >= 100 && ret < 200)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 1289);
                    }
                    else if (ret >= 200 && ret < 300)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 872) + " " +
                                                      PLANT_FILE_001;
                    }
                    else if (ret >= 300 && ret < 400)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 872) + " " +
                                                      PLANT_FILE_002;
                    }
                    else if (ret >= 400 && ret < 500)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 872) + " " +
                                                      PLANT_FILE_003;
                    }
                    else if (ret >= 500 && ret < 700)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 872) + " " + 
                                                      DictionaryFacade.GetDictionaryItem(cultureCode, 1, 860);
                    }
                    else if (ret >= 700 && ret < 800)
                    {
                        errorMessage = errorMessage + DictionaryFacade.GetDictionaryItem(cultureCode, 1, 872) + " " +
                                                      DictionaryFacade.GetDictionaryItem(cultureCode, 1, 859);
                    }
                    else
                    {
                        errorMessage = errorMessage + "?";
                    }
                }
            }
            catch (Exception ex)
            {
                bRetVal = false;
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error,
                             "RestoreDatabase(): error while executing the stored procedure st_LoadDBRestore.",
                             ex);
                // The exception text replaces any localized message, so a FormatException from
                // existDataFiles reaches the caller this way.
                errorMessage = ex.Message;
            }
            finally
            {
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            return bRetVal;
        }
        #endregion

        #region existDataFiles
        /// <summary>
        /// Verifica l'esistenza di almeno un file di dati (HistData_* o FlashAlarms_*) nel range di date specificato.
        /// </summary>
        /// <param name="importFilesPath"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <returns></returns>
        private static bool existDataFiles(string importFilesPath, string prefix,
                                           DateTime dateFrom, DateTime dateTo)
        {
            // Returns true at the first file whose month start lies inside the inclusive range,
            // and false for a missing folder or no match.
            FileInfo[] files = null;
            DirectoryInfo dirInfo = null;
            string sDate = string.Empty;

            dirInfo = new DirectoryInfo(importFilesPath);
            if (!dirInfo.Exists)
            {
                return false;
            }

            files = dirInfo.GetFiles(prefix + "*");
            DateTime dtDate;
            foreach (FileInfo fileInfItem in files)
            {
                sDate = StringHelper.ToUpperInvariant(fileInfItem.Name).Trim();
                sDate = sDate.Replace(".TXT", string.Empty);
                sDate = sDate.Replace(StringHelper.ToUpperInvariant(prefix), string.Empty);
                sDate = sDate + "01";
                // A name that is not in prefix-plus-yyyyMM form throws FormatException here, which
                // goes to the caller.
                dtDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                if (dtDate >= dateFrom && dtDate <= dateTo)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region ReadAvailablePeriod
        /// <summary>
        /// Legge i file HistData_YYYYMM.txt e/o FlashAlarms_YYYYMM.txt dalla directory di backup e stabilisce la prima e l'ultima data disponibili.
        /// </summary>
        /// <param name="checkHistoricalDataFiles"></param>
        /// <param name="checkFlashAlarmsFiles"></param>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        /// <returns></returns>
        public static bool ReadAvailablePeriod(
            bool checkHistoricalDataFiles, bool checkFlashAlarmsFiles,
            out DateTime minDate, out DateTime maxDate)
        {
            string sDate = string.Empty;
            DateTime dtDate;
            string importFilesPath = string.Empty;
            DirectoryInfo dirInfo = null;
            minDate = DateTime.MaxValue;
            maxDate = DateTime.MinValue;
            FileInfo fileInfo = null;
            FileInfo[] files = null;

            // With neither kind requested there is nothing to scan, so false is returned before
            // any setting is read.
            if (!checkHistoricalDataFiles && !checkFlashAlarmsFiles)
            {
                return false;
            }

            GenericSetting gSetting = GenericSettingsManager.GetGenericSetting("BackupDir");
            if (gSetting == null || gSetting.Value == null || gSetting.Value.Trim().Length == 0)
            {
                return false;
            }

            importFilesPath = gSetting.Value.Trim();

            // When this check passes, at least one checked kind has a non-empty file, so the loops
            // below set both bounds and minDate is never later than maxDate on a true result.
            if (!checkFilesStructure(importFilesPath, checkHistoricalDataFiles, checkFlashAlarmsFiles))
            {
                return false;
            }

            dirInfo = new DirectoryInfo(importFilesPath);

            if (checkHistoricalDataFiles)
            {
                files = dirInfo.GetFiles(HIST_DATA_FILE_PREFIX + "*");
                foreach (FileInfo fileInfItem in files)
                {
                    sDate = StringHelper.ToUpperInvariant(fileInfItem.Name).Trim();
                    sDate = sDate.Replace(".TXT", string.Empty);
                    sDate = sDate.Replace(StringHelper.ToUpperInvariant(HIST_DATA_FILE_PREFIX), string.Empty);
                    sDate = sDate + "01";
                    dtDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    // Each file can move both bounds, so a single file gives minDate equal to
                    // maxDate. Both are month starts, and the last month is still included when
                    // maxDate is passed to GetTotalRestoreFilesSize, because that comparison is
                    // inclusive.
                    if (dtDate < minDate) minDate = dtDate;
                    if (dtDate > maxDate) maxDate = dtDate;
                }
            }

            if (checkFlashAlarmsFiles)
            {
                files = dirInfo.GetFiles(FLASH_ALARM_FILE_PREFIX + "*");
                foreach (FileInfo fileInfItem in files)
                {
                    sDate = StringHelper.ToUpperInvariant(fileInfItem.Name).Trim();
                    sDate = sDate.Replace(".TXT", string.Empty);
                    sDate = sDate.Replace(StringHelper.ToUpperInvariant(FLASH_ALARM_FILE_PREFIX), string.Empty);
                    sDate = sDate + "01";
                    dtDate = DateTime.ParseExact(sDate, "yyyyMMdd", null);
                    if (dtDate < minDate) minDate = dtDate;
                    if (dtDate > maxDate) maxDate = dtDate;
                }
            }

            // The folder is read again here, after the structure check, so a file added or removed
            // between the two reads is seen only by this scan.
            return true;
        }
        #endregion

        #region Proprietà o parametri
        public static void ReadSettings(out int maxTotalFilesSizeForImport, out string importFilesPath)
        {
            GenericSetting gSetting = null;
            importFilesPath = string.Empty;

            // The default is set before the lookup, so it is used when the setting or its value is
            // missing.
            maxTotalFilesSizeForImport = DEFAULT_MAX_TOTAL_FILES_SIZE_FOR_IMPORT;
            gSetting = GenericSettingsManager.GetGenericSetting("MaxTotalFilesSizeForImport");
            if (gSetting != null)
            {
                if (gSetting.Value != null)
                {
                    if (!int.TryParse(gSetting.Value.Trim(), out maxTotalFilesSizeForImport))
                    {
                        // A failed TryParse writes 0 to the out value, so the default is put back.
                        // A parsed zero or negative number is kept as given.
                        maxTotalFilesSizeForImport = DEFAULT_MAX_TOTAL_FILES_SIZE_FOR_IMPORT;
                    }
                }
            }

            // Unlike the other methods, BackupDir is neither checked for blankness nor for an
            // existing folder here. If the setting exists with a null Value, importFilesPath
            // becomes null instead of staying empty.
            gSetting = GenericSettingsManager.GetGenericSetting("BackupDir");
            if (gSetting != null)
            {
                importFilesPath = gSetting.Value;
                if (importFilesPath != null)
                {
                    importFilesPath = importFilesPath.Trim();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Each criterion is nullable, and null means the criterion is not applied.
    /// </summary>
    public class ActivityLoggingFilter : Ixvoto.BusinessObjects.IActivityLoggingFilter
    {
        private string _userName = null;
        private int? _functionalityId = null;
        private int? _actionId = null;
        private DateTime? _fromDateTime = null;
        private DateTime? _toDateTime = null;

        #region Constructor

        /// <summary>
        /// Sets every field to null, the same as the field initializers, giving a filter with no
        /// criteria.
        /// </summary>
        public ActivityLoggingFilter()
        {
            _userName = null;
            _functionalityId = null;
            _actionId = null;
            _fromDateTime = null;
            _toDateTime = null;
        }

        /// <summary>
        /// Stores the values as given, with no checks; a fromDateTime later than toDateTime is
        /// accepted.
        /// </summary>
        public ActivityLoggingFilter(string userName, int? functionalityId, int? actionId, DateTime? fromDateTime, DateTime? toDateTime)
        {
            _userName = userName;
            _functionalityId = functionalityId;
            _actionId = actionId;
            _fromDateTime = fromDateTime;
            _toDateTime = toDateTime;
        }

        /// <summary>
        /// Returns a new instance on each call, so a caller can change it without affecting filters
        /// held by others.
        /// </summary>
        public static Ixvoto.BusinessObjects.IActivityLoggingFilter GetEmptyFilter()
        {
            return new ActivityLoggingFilter();
        }

        #endregion

        #region IActivityLoggingFilter Members

        /// <summary>
        /// The properties pass values straight to and from the fields, without validation or
        /// copying.
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        public int? FunctionalityID
        {
            get
            {
                return _functionalityId;
            }
            set
            {
                _functionalityId = value;
            }
        }

        public int? ActionID
        {
            get
            {
                return _actionId;
            }
            set
            {
                _actionId = value;
            }
        }

        /// <summary>
        /// The date bounds are independent nullable values, so either end of the range can be left
        /// open by setting it to null.
        /// </summary>
        public DateTime? FromDateTime
        {
            get
            {
                return _fromDateTime;
            }
            set
            {
                _fromDateTime = value;
            }
        }

        public DateTime? ToDateTime
        {
            get
            {
                return _toDateTime;
            }
            set
            {
                _toDateTime = value;
            }
        }

        #endregion
    }
}
