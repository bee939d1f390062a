using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// The P0435 Loader processor has the responsibility of loading all of the P0435 shaped
    /// content into memory resident collections and classes. The P0435 standard is loosely
    /// described, but valid Excel spreadsheets may be considered encoded in P0435 standard.
    /// </summary>
    public class P0435LoaderProcessor : DriverBuilderProcessor
    {
        private string _p0435FileName;

        public P0435LoaderProcessor(string P0435fileName)
        {
            _p0435FileName = P0435fileName;
        }

        /// <summary>
        /// Run the P0435 Loader processor.
        /// </summary>
        /// <param name="sheetCollection">A reference to the collection of sheets in memory</param>
        /// <param name="driver">A reference to the driver be built</param>
        /// <returns>
        /// True if the processor load was a success, otherwise
        /// false
        /// </returns>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            // Detection also picks the sheet map set that LoadP0435 walks, so it must run before
            // the load, never after it.
            P0435Version version = GetP0435Version(_p0435FileName);

            // The version is stored even when it is Unrecognized, so the configuration always
            // reflects the last file checked.
            CompilerConfiguration.P0435Version = version;

            if (version == P0435Version.Unrecognized)
            {
                Error notification = new Error("Unrecognized P0435 version");
                AddNotification(notification);
                return false;
            }
            else
            {
                Milestone notification = new Milestone("P0435 spreadsheet accepted for translation", new string[] { _p0435FileName });
                AddNotification(notification);

                // The caller's collection is replaced here. It is null if the file cannot be
                // opened, and may be only partly filled when the result is false.
                return LoadP0435(_p0435FileName, out sheetCollection);
            }
        }
        /// <summary>
        /// A selection of mappings of sheets for P0435 version 3.16 translation
        /// </summary>
        private static SheetExtractionMap[] _p0435v3_16SheetMaps = new SheetExtractionMap[15]
        {
            new SheetExtractionMap(StringTable.ReadString(5287), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5300), StringTable.ReadString(1976), false),
            new SheetExtractionMap(StringTable.ReadString(5329), null, true),
            new SheetExtractionMap(StringTable.ReadString(5346), null, true),
            new SheetExtractionMap(StringTable.ReadString(5355), StringTable.ReadString(5370), true),
            new SheetExtractionMap(StringTable.ReadString(5391), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5418), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(3745), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5443), StringTable.ReadString(1976), false),
            new SheetExtractionMap(StringTable.ReadString(5470), StringTable.ReadString(1976), false),
            new SheetExtractionMap(StringTable.ReadString(5505), null, false),
            new SheetExtractionMap(StringTable.ReadString(5550), StringTable.ReadString(1976), false),
            new SheetExtractionMap(StringTable.ReadString(5569), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5576), StringTable.ReadString(5603), false),
            new SheetExtractionMap(StringTable.ReadString(5614), null, false)
        };

        /// <summary>
        /// A selection of mappings of sheets for P0435 version 4.1 translation
        /// </summary>
        private static SheetExtractionMap[] _p0435v4_1SheetMaps = new SheetExtractionMap[11]
        {
            new SheetExtractionMap(StringTable.ReadString(5653), null, true),
            new SheetExtractionMap(StringTable.ReadString(5668), StringTable.ReadString(5681), true),
            new SheetExtractionMap(StringTable.ReadString(5614), null, true),
            new SheetExtractionMap(StringTable.ReadString(5690), StringTable.ReadString(1976), false),
            new SheetExtractionMap(StringTable.ReadString(5725), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5754), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5287), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5550), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(3745), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5569), StringTable.ReadString(1976), true),
            new SheetExtractionMap(StringTable.ReadString(5767), StringTable.ReadString(5603), false)
        };

        /// <summary>
        /// Detects if the filename is a P0435 spreadsheet
        /// </summary>
        /// <param name="fullFilename">The full filename (and path) the check</param>
        /// <returns>
        /// True if the file is a P0435, otherwise
        /// false
        /// </returns>
        public static bool IsLoadableFile(string fullFilename)
        {
            // Both start as null because Run overwrites the collection and this check never reads
            // the driver.
            Dictionary<string, ExcelSheet> sheetCollection = null;
            Driver driver = null;

            P0435LoaderProcessor sheetLoader = new P0435LoaderProcessor(fullFilename);
            // Run writes the detected version into CompilerConfiguration, so an instance must
            // exist even though none of its values matter here.
            sheetLoader.CompilerConfiguration = new CompilerConfiguration(); // we need it to be there, but we don't need the values

            // return if the sheet passed that were able to load

            return sheetLoader.Run(ref sheetCollection, ref driver);
        }

        protected override bool CheckAnagraphics
        {
            get { return false; }
        }

        /// <summary>
        /// Attempts to determine the P0435 version given a filename
        /// </summary>
        /// <param name="filename">A filename to inspect</param>
        /// <returns>
        /// A matching P0435Version type, if it is unrecognized the type will be P0435Version.Unrecognized
        /// </returns>
        P0435Version GetP0435Version(string filename)
        {
            // check using the 3_16 version of the standard for required sheet membership
            if (IsP0435VersionMatch(filename, _p0435v3_16SheetMaps))
            {
                // store the 3_16 version of the maps
                _p0435SheetMaps = _p0435v3_16SheetMaps;

                // Version 3.16 is tested first, so a file that has the required sheets of both
                // versions is treated as 3.16.
                return P0435Version.V3_16;
            }

            // check using the 4_1 version of the standard for required sheet membership
            if (IsP0435VersionMatch(filename, _p0435v4_1SheetMaps))
            {
                // store the 4_1 version of the maps
                _p0435SheetMaps = _p0435v4_1SheetMaps;

                // This is reached only when the 3.16 check failed, so the file has every mandatory
                // 4.1 sheet but lacks some mandatory 3.16 sheet.
                return P0435Version.V4_1;
            }

            // does not match anything, return as unrecognized
            return P0435Version.Unrecognized;
        }

        /// <summary>
        /// Compares the filename given to a P0435 version map collection
        /// </summary>
        /// <param name="filename">The filename to read and analyze</param>
        /// <param name="extractionMap">A map of what a version of P0435 is presumed to contain</param>
        /// <returns>
        /// True if the file is a recognized version of P0435, otherwise false
        /// </returns>
        bool IsP0435VersionMatch(string filename, SheetExtractionMap[] extractionMap)
        {
            ExcelRW excelRW = new ExcelRW(filename);

            try
            {
                // Any failure to open counts as no match, so a file that cannot be read is
                // reported as Unrecognized rather than raising an error.
                excelRW.Open();
            }
            catch (Exception)
            {
                // there was trouble opening this file, return as unrecognized
                return false;
            }

            try
            {
                // Only mandatory sheets decide the match, and optional ones are ignored here. A file
                // with extra sheets still matches.
                foreach (SheetExtractionMap sheetMap in extractionMap)
                {
                    // if it is a mandatory sheet, and the sheet name does not exist, bail out
                    if (sheetMap.IsMandatory && !excelRW.HasSheet(sheetMap.SheetName))
                        return false;
                }
            }
            finally
            {
                excelRW.Close();
            }

            // everything looks like the right version
            return true;
        }

        /// <summary>
        /// Loads the P0435 spreadsheet into memory and maintains it as a collection of Excel Sheets and cells
        /// </summary>
        /// <param name="filename">The name of the file to load</param>
        /// <param name="sheetCollection">A reference to the collection of sheets in memory</param>
        /// <returns>
        /// True if the file was successfully loaded, otherwise false
        /// </returns>
        bool LoadP0435(string filename, out Dictionary<string, ExcelSheet> sheetCollection)
        {
            // This becomes false after the first error, but the loop keeps going so that every
            // missing sheet and indexing problem is reported in one pass.
            bool success = true;
            ExcelRW excelRW = new ExcelRW(filename);
            sheetCollection = null;
            #region Open the source P0435 Excel document

            try
            {
                excelRW.Open();
            }
            catch
            {
                excelRW.Close();

                Error notification = new Error("Spreadsheet processing error", new string[] { filename });
                AddNotification(notification);

                return false;
            }

            #endregion

            #region Load the Excel sheets that will be "extracted" (used) in the P0435 compiler process

            sheetCollection = new Dictionary<string, ExcelSheet>();

            // This walks the maps chosen by the last version detection, in table order.
            foreach (SheetExtractionMap map in _p0435SheetMaps)
            {
                string sheetName = map.SheetName;
                ExcelSheet sheet = excelRW.GetSheet(sheetName);
                if (sheet == null)
                {
                    Notification notification = null;
                    // A missing mandatory sheet fails the load, while a missing optional sheet
                    // only adds a warning and is left out of the collection.
                    if (map.IsMandatory)
                    {
                        notification = new Error("Missing sheet", new string[] { sheetName });
                        success = false;
                    }
                    else
                    {
                        notification = new Warning("Missing sheet", new string[] { sheetName });
                    }
                    AddNotification(notification);
                }
                else
                {
                    // if we have an indexer for this sheet, index it otherwise continue to read the data
                    if (map.IndexerColumnName != null)
                    {
                        // A non-null notification means the index on that column could not be
                        // built. The sheet is still added below, but the overall result becomes
                        // false.
                        Notification notification = sheet.BuildFastRowSearch(map.IndexerColumnName);
                        if (notification != null)
                        {
                            // Add the indexing notification to the mailbox
                            notification.SheetName = sheetName;
                            AddNotification(notification);

                            // If any of them fail, then everything fails.
                            success = false;
                        }
                    }
                    // Dictionary.Add throws if the same sheet name is added twice, so each map set
                    // must name each sheet only once.
                    sheetCollection.Add(sheetName, sheet);
                }
            }
            excelRW.Close();
            #endregion

            // A true result means every mandatory sheet was found and every indexed sheet was
            // indexed without a notification.
            return success;
        }
        // the sheet maps of the most recently recognized version
        private static SheetExtractionMap[] _p0435SheetMaps;
    }
}
