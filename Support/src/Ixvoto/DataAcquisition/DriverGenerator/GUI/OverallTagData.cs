/*
 * Holds the two file names a GUI session works with, the P0435 source file and the parameter
 * dictionary file. Each starts from a default constant in P0435Functions and can be replaced
 * through a plain get/set property.
 */
using Ixvoto.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
    public class OverallTagData
    {
        #region Private Members
        private string _P0435filename = P0435Functions.DEFAULT_SOURCE_XLS_FILENAME;
        private string _DictionaryFilename = P0435Functions.DEFAULT_PARAMATER_MAPPING_XLS_FILENAME;
        #endregion


        #region Public Properties
        public string P0435Filename
        {
            get { return _P0435filename; }
            // No validation: null or empty is stored as given, replacing the default.
            set { _P0435filename = value; }
        }

        public string DictionaryFilename
        {
            get { return _DictionaryFilename; }
            set { _DictionaryFilename = value; }
        }
        #endregion

        #region Constructor


        public OverallTagData()
        {
        }


        #endregion
    }
}
