/*
 * Decides whether one sheet row belongs to the wanted client classification and, if it does, fills
 * in the model's resource type and the RTC flag. The row's resource-type text is matched against
 * the version's classification map. A match of the wrong classification drops the model but still
 * counts as success. An unmatched text posts an error and fails.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    #region

    using Common;
    using Excel;
    using Ixvoto.DataAcquisition.Engine.Drivers;

    #endregion

    /// <summary>
    /// Driver client type processor
    /// </summary>
    public class ClientTypeProcessor<T> : Processor
    {
        #region Private members

        private readonly ExcelSheet sheet;
        private readonly P0435Version p0435Version;
        private readonly string itemId;
        private readonly ClientClassification clientType;

        #endregion Private members

        #region Public methods

        /// <summary>
        /// Initializes a new instance of the ClientTypeProcessor class.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="p0435Version">The P04.35 version.</param>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="clientType">Client Type.</param>
        public ClientTypeProcessor(ExcelSheet sheet, P0435Version p0435Version, string itemId, ClientClassification clientType)
        {
            this.sheet = sheet;
            this.p0435Version = p0435Version;
            this.itemId = itemId;
            this.clientType = clientType;
        }

        /// <summary>
        /// Run the processing
        /// </summary>
        /// <param name="dataModel">Data Model</param>
        /// <param name="isRTC">if true is RTC collection</param>
        /// <returns>True in case of success</returns>
        public bool Run(ref T dataModel, out bool isRTC)
        {
            isRTC = false;

            // The resource-type column name depends on the P04.35 version, so the same logical
            // column can sit under different headers.
            string columnResourceType = P0435Translator.GetColumns(P0435Functions.COLUMN_4_RESOURCE_TYPE, p0435Version);
            var classificationText = sheet.GetElement(columnResourceType, itemId);

            // Only the first map entry whose signature equals the cell text is used; later entries
            // with the same signature are never reached.
            var mapping = ClientClassificationMap.Map(p0435Version);
            foreach (var item in mapping)
            {
                // The comparison is exact, so case or spacing differences fall through to the
                // unknown-client-type error.
                if (item.TypeSignature == classificationText)
                {
                    if (item.ClientClassification == clientType)
                    {
                        // Only models that are a ResourceSpecification receive the resource type;
                        // other models, or map entries without a resource type, leave it
                        // untouched.
                        var resourceSpecification = dataModel as ResourceSpecification;
                        if(resourceSpecification != null && item.ResourceType.HasValue)
                        {
                            resourceSpecification.ResourceType = item.ResourceType.Value;
                        }
                        isRTC = ClientClassificationMap.IsRTC(p0435Version, classificationText);
                        return true;
                    }

                    // A known type of another classification is not an error: the model is cleared
                    // to default so the caller can skip it while the run still reports success.
                    dataModel = default(T);
                    return true;
                }
            }

            // The error carries sheet, row and column so the bad cell can be located; the model is
            // cleared as well.
            var error = new Error("Unknownclienttype", classificationText);
            error.RowName = itemId;
            error.ColumnName = columnResourceType;
            error.SheetName = sheet.SheetName;
            AddNotification(error);
            dataModel = default(T);

            return false;
        }

        #endregion Public methods
    }
}
