/*
 * Writes a tab-separated resource log through LOG.Save, keeping its file name and start time in
 * static fields shared by every caller. CreateLog must run first: it records the start ticks and
 * file name, then writes the title, a date and time stamp, and a column row with Time followed by
 * one column per resource. Each AppendLine then writes a timestamp and the given values to that
 * same file. Reset clears both fields, and FileName lets callers read or redirect the target.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using Ixvoto.DeviceManager.Persistence;
using Ixvoto.DeviceManager.Business;

namespace Ixvoto.DeviceManager.Business
{
    public class ResourceLogHelper
    {
        #region -- Constant values --
        private const string RESOURCE_LOG_HEADER = "Log of ";
        private const string RESOURCE_LOG_DATE_TIME_FORMAT = "{0:dd/MM/yyyy}\t{0:HH.mm.ss}\r\n";

        // Columns header
        private const string RESOURCE_LOG_TEXT_TIME = "Time";
        #endregion

        /// <summary>
        /// Holds DateTime.Now.Ticks from CreateLog; it stays 0 until CreateLog runs, and relative
        /// times are measured from it.
        /// </summary>
        private static double _logStartTime = 0.0;
        private static string _logFileName = null;

        public enum LogTimestampFormat
        {
            Relative,
            Absolute,
            Unknown
        }

        public static void CreateLog(string fileName, string modelName, List<DeviceManagerModel.Resource> viewResourceCollection)
        {
            // Take the time references
            _logStartTime = DateTime.Now.Ticks;
            _logFileName = fileName;

            // Write log header
            string logStatement = "[" + RESOURCE_LOG_HEADER + modelName + "]\r\n";
            LOG.Save(fileName, logStatement, true);
            logStatement = String.Format(RESOURCE_LOG_DATE_TIME_FORMAT, System.DateTime.Now);
            LOG.Save(fileName, logStatement, false);
            logStatement = RESOURCE_LOG_TEXT_TIME + "\t";

            // Save resources labels
            foreach (DeviceManagerModel.Resource viewResource in viewResourceCollection)
            {
                // A resource with a null or empty label gets a column named by its id alone, and
                // otherwise the column is "id-label".
                if (viewResource.Label == "" || viewResource.Label == null) 
                {
                    logStatement += viewResource.Id.ToString() + "\t";
                }
                else 
                { 
                    logStatement += viewResource.Id.ToString() + "-" + viewResource.Label + "\t";
                }
            }
            logStatement += "\r\n";
            LOG.Save(fileName, logStatement, false);
        }

        private const string RESOURCE_LOG_TIME_FORMAT_RELATIVE = "{0:0.000}";
        private const string RESOURCE_LOG_TIME_FORMAT_ABSOLUTE = "{0:dd/MM/yyyy HH.mm.ss,fff}";

        // Save log line
        public static void AppendLine(List<string> valueCollection, LogTimestampFormat timestampFormat)
        {
            // Write log lines

            string value = null;
            
            switch (timestampFormat)
            {
                case LogTimestampFormat.Relative:
                    {
                        // A tick is 100 ns, so multiplying by 10^-7 gives seconds; for example,
                        // 25,000,000 ticks become 2.500. Without an earlier CreateLog the start is
                        // 0, and the result is the time since DateTime.MinValue.
                        double relativeTime = (DateTime.Now.Ticks - _logStartTime) * Math.Pow(10, -7);
                        // No format provider is given, so the decimal separator follows the
                        // current culture.
                        value = String.Format(RESOURCE_LOG_TIME_FORMAT_RELATIVE, relativeTime);
                    }
                    break;
                // Absolute, Unknown and any other value all fall through to the absolute stamp. It
                // uses the invariant culture, so the date is day/month/year and the time is
                // hour.minute.second followed by a comma and milliseconds.
                case LogTimestampFormat.Absolute:
                case LogTimestampFormat.Unknown:
                default:
                    {
                        value = String.Format(
                            DateTimeFormatInfo.InvariantInfo,
                            RESOURCE_LOG_TIME_FORMAT_ABSOLUTE,
                            DateTime.Now);
                    }
                    break;
            }
            
            value += "\t";
            foreach (String valueOfResource in valueCollection)
            {
                value += valueOfResource + "\t";
            }
            value += "\r\n";

            // Writes to whatever _logFileName holds, which is null after Reset unless FileName is
            // set.
            LOG.Save(_logFileName, value, false);
        }

        /// <summary>
        /// Clears both static fields so the next log starts fresh; CreateLog must run again before
        /// relative timestamps mean anything.
        /// </summary>
        public static void Reset()
        {
            _logStartTime = 0.0;
            _logFileName = null;
        }

        /// <summary>
        /// Setting the file name changes where AppendLine writes but keeps the start time from the
        /// last CreateLog.
        /// </summary>
        public static String FileName
        {
            get { return _logFileName; }
            set { _logFileName = value; }
        }
    }
}
