namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    #region Using Directives


    using Ixvoto.DataAcquisition.Engine;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;

    #endregion Using Directives

    /// <summary>
    /// Processor for the common data model properties,
    /// shared between all versions.
    /// </summary>
    public class DataModelCommonPropertiesProcessor : Processor
    {
        #region Private Properties

        /// <summary>
        /// Column header for the ID, taken from the column map at position IdColumnIndex; the
        /// setter writes back into the caller's map array.
        /// </summary>
        private string ID
        {
            get { return _map[IdColumnIndex]; }
            set { _map[IdColumnIndex] = value; }
        }

        private string Name
        {
            get { return _map[NameColumnIndex]; }
            set { _map[NameColumnIndex] = value; }
        }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Throws instead of returning false when the ID is not a non-negative integer that fits in
        /// a uint, so Run returns false only if a step reports failure.
        /// </summary>
        private bool SetID()
        {
            _dataModel.Id = uint.Parse(_id);
            return true;
        }

        /// <summary>
        /// The label is read from the sheet cell at the Name column in the row keyed by the data
        /// model ID, not parsed from the ID.
        /// </summary>
        private bool SetName()
        {
            _dataModel.Label = _sheet.GetElement(Name, _id);
            return true;
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Positions within the column map passed in; the map must hold at least two entries, ID
        /// then name.
        /// </summary>
        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;

        private ExcelSheet _sheet;
        private string[] _map;
        private string _id;
        private IDataModelCommonProperties _dataModel;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructs a new DataModelCommonPropertiesProcessor with the given parameters.
        /// </summary>
        /// <param name="sheet">The local data model properties sheet.</param>
        /// <param name="dataModelId">Data model ID to use.</param>
        /// <param name="dataModel">Data model object to set properties on.</param>
        /// <param name="columnMap">Column map to use.</param>
        public DataModelCommonPropertiesProcessor(ExcelSheet sheet, string dataModelId, IDataModelCommonProperties dataModel, string[] columnMap)
        {
            _map = columnMap;
            _sheet = sheet;
            _id = dataModelId;
            _dataModel = dataModel;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Processes the sheet set with the DataModelCommonPropertiesProcessor
        /// constructor.
        /// </summary>
        /// <returns>True, if processing was successful; false otherwise.</returns>
        public bool Run()
        {
            // Both steps run even if one reports failure, because &= does not short-circuit.
            bool result = true;

            result &= SetID();
            result &= SetName();

            return result;
        }

        #endregion Public Methods
    }
}
