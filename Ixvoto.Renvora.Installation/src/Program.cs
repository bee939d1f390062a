/*
 * Copies positional command-line arguments into named generic settings, one setting per argument
 * index, through a single GenericSettingsManager created once and reused for every save. Main runs
 * a fixed sequence of independent try blocks. Each block echoes its argument to the console, wraps
 * it in a GenericSetting whose Id is a fixed key and whose Value is the raw string, and hands it
 * to SaveGenericSetting. A failure in any block, whether from a missing argument or from the save,
 * is printed and the next block still runs, so a partial argument list still stores the settings
 * it covers.
 */
using System;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Installation
{
    /// <summary>
    /// Holds only the entry point and has no fields, so the settings manager lives as a local in
    /// Main and nothing is kept between runs.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Each key is read from one hard-coded index, so the caller must pass values in exactly
        /// the order these literals expect. Main returns void, so the process exit code does not
        /// reflect whether any save failed, and console output is the only report.
        /// </summary>
        static void Main(string[] args)
        {
            // This is created outside every try block, so an exception thrown while constructing
            // the manager is not caught here and ends the program before any argument is read.
            // Every block below shares this one instance.
            GenericSettingsManager manager = new GenericSettingsManager();

            // Each setting gets its own try so that one bad or missing argument does not skip the
            // rest. For example, with only three arguments, indices 0 to 2 are saved. Every later
            // block then throws IndexOutOfRangeException when it reads its index, prints the
            // message and moves on, so this run leaves those keys untouched.
            try
            {
                // The index is read while this string is built, so an absent argument throws here.
                // That happens before any echo line for it and before a GenericSetting is created,
                // so nothing reaches the manager in that case.
                Console.WriteLine("args[0]: " + args[0]);
                // A fresh GenericSetting per block keeps values from carrying over between keys.
                // Only Id and Value are set; any other members keep their defaults.
                GenericSetting genericSettingServerLanguageKey = new GenericSetting();
                genericSettingServerLanguageKey.Id = "ServerLanguage";
                // The argument is stored as given, with no trimming, parsing or range check. An
                // empty string, or non-numeric text for a numeric-looking key, is passed through
                // unchanged.
                genericSettingServerLanguageKey.Value = args[0];
                // If the save throws, the catch below reports it. The echo above has already been
                // printed, which shows which index was being processed when the error occurred.
                manager.SaveGenericSetting(genericSettingServerLanguageKey);

            }
            catch (Exception e)
            {
                // Only the exception message is written, not its type or stack trace. The
                // exception is swallowed, so execution continues with the next key.
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[1]: " + args[1]);
                GenericSetting genericSettingDB_VERSIONKey = new GenericSetting();
                genericSettingDB_VERSIONKey.Id = "DB_VERSION";
                genericSettingDB_VERSIONKey.Value = args[1];
                manager.SaveGenericSetting(genericSettingDB_VERSIONKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // Keys are matched to indices by these literals, not by block position. When
                // adding or moving a key, the index in the echo and the index in Value are written
                // separately and must be changed together. Flag-like values such as this one are
                // not normalized, so whatever text is passed is what gets stored.
                Console.WriteLine("args[2]: " + args[2]);
                GenericSetting genericSettingIsAcquisitionRunningKey = new GenericSetting();
                genericSettingIsAcquisitionRunningKey.Id = "IsAcquisitionRunning";
                genericSettingIsAcquisitionRunningKey.Value = args[2];
                manager.SaveGenericSetting(genericSettingIsAcquisitionRunningKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[3]: " + args[3]);
                GenericSetting genericSettingCOMPortBeginScanKey = new GenericSetting();
                genericSettingCOMPortBeginScanKey.Id = "COMPortBeginScan";
                genericSettingCOMPortBeginScanKey.Value = args[3];
                manager.SaveGenericSetting(genericSettingCOMPortBeginScanKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // The begin and end values are saved as two separate keys, and this code never
                // compares them. Any ordering between them is left to whatever reads the settings.
                Console.WriteLine("args[4]: " + args[4]);
                GenericSetting genericSettingCOMPortEndScanKey = new GenericSetting();
                genericSettingCOMPortEndScanKey.Id = "COMPortEndScan";
                genericSettingCOMPortEndScanKey.Value = args[4];
                manager.SaveGenericSetting(genericSettingCOMPortEndScanKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // The value stays a string even when the key reads like a duration. Its unit and
                // parsing are decided by the reader of the setting, not here.
                Console.WriteLine("args[5]: " + args[5]);
                GenericSetting genericSettingGlobalCommandsTimeoutKey = new GenericSetting();
                genericSettingGlobalCommandsTimeoutKey.Id = "GlobalCommandsTimeout";
                genericSettingGlobalCommandsTimeoutKey.Value = args[5];
                manager.SaveGenericSetting(genericSettingGlobalCommandsTimeoutKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[7]: " + args[7]);
                GenericSetting genericSettingTempDataPeriodKey = new GenericSetting();
                genericSettingTempDataPeriodKey.Id = "TempDataPeriod";
                genericSettingTempDataPeriodKey.Value = args[7];
                manager.SaveGenericSetting(genericSettingTempDataPeriodKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[8]: " + args[8]);
                GenericSetting genericSettingServiceStartupTimeoutKey = new GenericSetting();
                genericSettingServiceStartupTimeoutKey.Id = "ServiceStartupTimeout";
                genericSettingServiceStartupTimeoutKey.Value = args[8];
                manager.SaveGenericSetting(genericSettingServiceStartupTimeoutKey);

            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[9]: " + args[9]);
                GenericSetting genericSettingFlushDataPeriodKey = new GenericSetting();
                genericSettingFlushDataPeriodKey.Id = "FlushDataPeriod";
                genericSettingFlushDataPeriodKey.Value = args[9];
                manager.SaveGenericSetting(genericSettingFlushDataPeriodKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // The directory path is saved only as text. The code neither checks that it exists
                // nor creates it, and the same holds for the path keys that follow.
                Console.WriteLine("args[10]: " + args[10]);
                GenericSetting genericSettingBackupDirKey = new GenericSetting();
                genericSettingBackupDirKey.Id = "BackupDir";
                genericSettingBackupDirKey.Value = args[10];
                manager.SaveGenericSetting(genericSettingBackupDirKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[11]: " + args[11]);
                GenericSetting genericSettingReportDirKey = new GenericSetting();
                genericSettingReportDirKey.Id = "ReportDir";
                genericSettingReportDirKey.Value = args[11];
                manager.SaveGenericSetting(genericSettingReportDirKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[12]: " + args[12]);
                GenericSetting genericSettingRVDRootFolderKey = new GenericSetting();
                genericSettingRVDRootFolderKey.Id = "RVDRootFolder";
                genericSettingRVDRootFolderKey.Value = args[12];
                manager.SaveGenericSetting(genericSettingRVDRootFolderKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[13]: " + args[13]);
                GenericSetting genericSettingRVDImagesPathKey = new GenericSetting();
                genericSettingRVDImagesPathKey.Id = "RVDImagesPath";
                genericSettingRVDImagesPathKey.Value = args[13];
                manager.SaveGenericSetting(genericSettingRVDImagesPathKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[14]: " + args[14]);
                GenericSetting genericSettingRVDDisplayElementsPathKey = new GenericSetting();
                genericSettingRVDDisplayElementsPathKey.Id = "RVDDisplayElementsPath";
                genericSettingRVDDisplayElementsPathKey.Value = args[14];
                manager.SaveGenericSetting(genericSettingRVDDisplayElementsPathKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // The URL is saved verbatim, without any check on its format.
                Console.WriteLine("args[15]: " + args[15]);
                GenericSetting genericSettingRVDRootUrlKey = new GenericSetting();
                genericSettingRVDRootUrlKey.Id = "RVDRootUrl";
                genericSettingRVDRootUrlKey.Value = args[15];
                manager.SaveGenericSetting(genericSettingRVDRootUrlKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[16]: " + args[16]);
                GenericSetting genericSettingRVDEmptyImageKey = new GenericSetting();
                genericSettingRVDEmptyImageKey.Id = "RVDEmptyImage";
                genericSettingRVDEmptyImageKey.Value = args[16];
                manager.SaveGenericSetting(genericSettingRVDEmptyImageKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[17]: " + args[17]);
                GenericSetting genericSettingRVDStopTimeoutKey = new GenericSetting();
                genericSettingRVDStopTimeoutKey.Id = "RVDStopTimeout";
                genericSettingRVDStopTimeoutKey.Value = args[17];
                manager.SaveGenericSetting(genericSettingRVDStopTimeoutKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // The size limit is stored as the raw argument string, with no unit conversion
                // here.
                Console.WriteLine("args[18]: " + args[18]);
                GenericSetting genericSettingMaxTotalFilesSizeForImportKey = new GenericSetting();
                genericSettingMaxTotalFilesSizeForImportKey.Id = "MaxTotalFilesSizeForImport";
                genericSettingMaxTotalFilesSizeForImportKey.Value = args[18];
                manager.SaveGenericSetting(genericSettingMaxTotalFilesSizeForImportKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

               // The same pattern as the blocks above: the value at index 19 is saved under
               // RenvoraInstallDir.
               try
            {
                Console.WriteLine("args[19]: " + args[19]);
                GenericSetting genericSettingRenvoraInstallDirKey = new GenericSetting();
                genericSettingRenvoraInstallDirKey.Id = "RenvoraInstallDir";
                genericSettingRenvoraInstallDirKey.Value = args[19];
                manager.SaveGenericSetting(genericSettingRenvoraInstallDirKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // As with the other flags, no mapping of text such as "true" or "1" takes place
                // before the save.
                Console.WriteLine("args[20]: " + args[20]);
                GenericSetting genericSettingSiteManagerEnabledKey = new GenericSetting();
                genericSettingSiteManagerEnabledKey.Id = "SiteManagerEnabled";
                genericSettingSiteManagerEnabledKey.Value = args[20];
                manager.SaveGenericSetting(genericSettingSiteManagerEnabledKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[21]: " + args[21]);
                GenericSetting genericSettingNotificationEmailDelayKey = new GenericSetting();
                genericSettingNotificationEmailDelayKey.Id = "NotificationEmailDelay";
                genericSettingNotificationEmailDelayKey.Value = args[21];
                manager.SaveGenericSetting(genericSettingNotificationEmailDelayKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                // Each notification delay is its own key with its own index, so a missing later
                // argument drops only the delays after it, not the earlier ones.
                Console.WriteLine("args[22]: " + args[22]);
                GenericSetting genericSettingNotificationFaxDelayKey = new GenericSetting();
                genericSettingNotificationFaxDelayKey.Id = "NotificationFaxDelay";
                genericSettingNotificationFaxDelayKey.Value = args[22];
                manager.SaveGenericSetting(genericSettingNotificationFaxDelayKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[23]: " + args[23]);
                GenericSetting genericSettingNotificationSmsDelayKey = new GenericSetting();
                genericSettingNotificationSmsDelayKey.Id = "NotificationSmsDelay";
                genericSettingNotificationSmsDelayKey.Value = args[23];
                manager.SaveGenericSetting(genericSettingNotificationSmsDelayKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e.Message);
            }

            try
            {
                Console.WriteLine("args[24]: " + args[24]);
                GenericSetting genericSettingNotificationTwinDelayKey = new GenericSetting();
                genericSettingNotificationTwinDelayKey.Id = "NotificationTwinDelay";
                genericSettingNotificationTwinDelayKey.Value = args[24];
                manager.SaveGenericSetting(genericSettingNotificationTwinDelayKey);
            }
            catch (Exception e)
            {
                // This is the last catch, after which Main ends. Whether every save succeeded is
                // known only from the console lines printed along the way.
                Console.WriteLine("exception: " + e.Message);
            }
        }
    }
}
