/*
 * Appends "scope - message" lines to a log file in the current directory, opening it on the first
 * write; StreamWriter replaces any earlier log of that name.
 */
using System;
using System.IO;

namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public class LogWriter
    {
        static TextWriter _writer;        

        /// <summary>
        /// Closes the writer after flushing, so it belongs at the end of a run.
        /// </summary>
        public static void Flush()
        {
            if(_writer != null)
            {
                _writer.Flush();
                _writer.Close();
            }

        }

        public static void WriteLog(string Scope, string Message)
        {
            if (_writer == null)
            {
                initialize();
            }

            _writer.WriteLine(Scope + " - " + Message);
        }

        public static void WriteLog(string Message)
        {
            // With no scope the line starts with the separator, e.g. " - done".
            WriteLog(string.Empty, Message);
        }

        private static void initialize()
        {
            var fileName = Path.Combine(Environment.CurrentDirectory,
                                       "Ixvoto.Renvora.LayoutConverter.log");

            _writer = new StreamWriter(fileName);
        }
    }
}
