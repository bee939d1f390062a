/*
 * Runs a per-identity-code step against one named Excel sheet. Run looks the sheet up by SheetName
 * and prepares it with IndexColumn. It then calls RunSingleIdentityCode once for each identity
 * code key in the driver's anagraphic lookup. Subclasses supply the sheet, the index column and
 * the per-code work. Column or item lookup exceptions thrown by that work become Error
 * notifications and a false result.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class IdentityCodeIteratorProcessor : DriverBuilderProcessor
    {
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            if (!sheetCollection.ContainsKey(SheetName))
            {
                // A missing sheet counts as success, so a driver without this sheet still builds.
                return true;
            }

            ExcelSheet sheet = sheetCollection[SheetName];
            Notification notification = sheet.BuildFastRowSearch(IndexColumn);

            // Now parse each identity code
            try
            {
                foreach (IdentityCode identityCode in driver.Anagraphics.AnagraphicLookup.Keys)
                {
                    // Process a single identity code
                    if (!RunSingleIdentityCode(identityCode, sheet, driver))
                    {
                        // The first failing code stops the loop, and the remaining identity codes
                        // are not processed.
                        return false;
                    }
                }
            }
            catch (ColumnNotFoundException columnNotFoundException)
            {
                Error error = new Error(ProcessorDiagnostics.ColumNotFound);
                error.SheetName = columnNotFoundException.SheetName;
                error.ColumnName = columnNotFoundException.ColumnName;
                AddNotification(error);
                return false;
            }
            catch (ItemNotFoundException itemNotFoundException)
            {
                // Unlike the column case, this error also records the row name that could not be
                // found.
                Error error = new Error(ProcessorDiagnostics.ItemNotFound);
                error.SheetName = itemNotFoundException.SheetName;
                error.ColumnName = itemNotFoundException.ColumnName;
                error.RowName = itemNotFoundException.RowName;
                AddNotification(error);
                return false;
            }

            return true;
        }

        protected abstract bool RunSingleIdentityCode(IdentityCode modelCode, ExcelSheet sheet, Driver driver);

        protected abstract string SheetName { get; }
        protected abstract string IndexColumn { get; }
    }
}
