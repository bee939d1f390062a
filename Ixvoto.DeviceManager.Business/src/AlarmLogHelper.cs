/*
 * Builds a tab-separated alarm report and writes it piece by piece through LOG.Save. The report
 * has a bracketed title with the model name, a date and time stamp, a column header row, and then
 * one row per alarm. Every piece is a separate save to the same file. The first save passes true
 * and every later save passes false, so the title must be written before anything else.
 */
using System.Collections.Generic;
using Ixvoto.DeviceManager.Persistence;
using System;

namespace Ixvoto.DeviceManager.Business
{
    public class AlarmLogHelper
    {
        #region -- Constant values --
        private const string ALARM_LOG_HEADER = "Alarm of ";
        /// <summary>
        /// Format argument 0 is used twice: the date as day/month/year, then a tab, then the time
        /// with dots between hour, minute and second.
        /// </summary>
        private const string ALARM_LOG_DATE_TIME_FORMAT = "{0:dd/MM/yyyy}\t{0:HH.mm.ss}\r\n";

        // Columns header
        private const string ALARM_LOG_ERROR_NUMBER = "Number";
        private const string ALARM_LOG_ERROR_CODE = "Code";
        private const string ALARM_LOG_TYPE = "Type";
        private const string ALARM_LOG_STATE = "State";
        private const string ALARM_LOG_TIME_START = "Time Start";
        private const string ALARM_LOG_DATE_START = "Date Start";
        private const string ALARM_LOG_TIME_END = "Time End";
        private const string ALARM_LOG_DATE_END = "Date End";
        #endregion


        /// <summary>
        /// The header columns and the per-alarm fields must stay in the same order. An empty
        /// collection produces only the title, stamp and header. A null collection throws at the
        /// foreach after the header has already been saved.
        /// </summary>
        public static void CreateLog(string fileName, string modelName, List<DeviceManagerModel.Alarm> alarmCollection)
        {
            // Write log header
            string logStatement = "[" + ALARM_LOG_HEADER + modelName + "]\r\n";
            // Only this first save passes true; the stamp, header and rows all pass false.
            LOG.Save(fileName, logStatement, true);
            logStatement = String.Format(ALARM_LOG_DATE_TIME_FORMAT, System.DateTime.Now);
            LOG.Save(fileName, logStatement, false);
            logStatement = ALARM_LOG_ERROR_NUMBER + "\t"
                + ALARM_LOG_ERROR_CODE + "\t"
                + ALARM_LOG_TYPE + "\t"
                + ALARM_LOG_STATE + "\t"
                + ALARM_LOG_TIME_START + "\t"
                + ALARM_LOG_DATE_START + "\t"
                + ALARM_LOG_TIME_END + "\t"
                + ALARM_LOG_DATE_END + "\r\n";

                LOG.Save(fileName, logStatement, false);
            

            // Write log lines
            foreach (DeviceManagerModel.Alarm alarm in alarmCollection)
            {
                // The fields are written in column order, Number through DateEnd, each followed by
                // a tab; the last is followed by CRLF instead.
                logStatement = alarm.Number.ToString() + "\t";
                logStatement += alarm.Code.ToString() + "\t";
                logStatement += alarm.TypeDescription + "\t";
                logStatement += alarm.StateDescription + "\t";
                logStatement += alarm.TimeStart + "\t";
                logStatement += alarm.DateStart + "\t";
                logStatement += alarm.TimeEnd + "\t";
                logStatement += alarm.DateEnd + "\r\n";
                LOG.Save(fileName, logStatement, false);
            }
        }
    }
}
