/*
 * Reads two settings from the application's appSettings and falls back to built-in defaults when a
 * setting is absent or cannot be read.
 */
using System.Data;
using System.Configuration;
using Ixvoto.Trace;

namespace Ixvoto.Renvora.Common
{
    public class ConfigManager
	{
        #region Public static methods

        public static int HistoricalConfigDeltaTime
        {
            get
            {
                int returnBlockSizeSetting;
                string strBlockSizeSetting;

                try
                {
                    strBlockSizeSetting = ConfigurationManager.AppSettings["HistoricalConfigDeltaTime"];
                }
                catch (System.Exception)
                {
                    strBlockSizeSetting = null;
                }

                if (strBlockSizeSetting != null)
                {
                    // A value that is present but not numeric makes Convert.ToInt32 throw
                    // FormatException; only a missing or unreadable key gets the traced default of
                    // 10.
                    returnBlockSizeSetting = System.Convert.ToInt32(strBlockSizeSetting);
                }
                else
                {
                    Tracer.Trace(TraceLevel.Usage, "ConfigManager:HistoricalConfigDeltaTime - Assigning default Value");
                    returnBlockSizeSetting = 10;
                }

                return returnBlockSizeSetting;
            }
        }

        public static SerializationFormat DataTableRemotingFormat
        {
            get
            {
                string formatParam;
                SerializationFormat serFormat = SerializationFormat.Binary;

                try
                {
                    formatParam = ConfigurationManager.AppSettings["DataTableRemotingFormat"];
                }
                catch (System.Exception)
                {
                    formatParam = "xml";
                }

                // Xml is chosen only for the exact lowercase "xml", or when reading the settings
                // throws; a missing key, "XML" or any other text gives Binary.
                if (formatParam == "xml")                
                {
                    serFormat = SerializationFormat.Xml;
                }

                //else: default Binary

                return serFormat;
            }
        }


        #endregion
    }
}
