/*
 * Builds RVD item specifications from the rows of a sheet. For each row id, the row's type cell
 * selects one of seven typed spec processors. GetItemObject asks that processor for an empty spec,
 * and SpecializedBuilItem reads the existence condition and then has the processor validate the
 * row through the matching ReadSpec overload. Every ReadSpec fills its spec through ReadColumns,
 * which parses a fixed list of columns with one parse handler and stops at the first bad cell,
 * returning an Error tagged with row, column and sheet. A second namespace holds static string
 * arrays and a sheet name shared through CommonMaps.
 */
namespace Support {
    using Ixvoto.DataAcquisition.DriverGenerator.Processors;
    using ButtonItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.ButtonItemSpecification;
    using GraphicItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.GraphicItemSpecification;
    using BackgroundItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification;
    using RVDRefresherItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.RVDRefresherItemSpecification;
    using GeneralInfoSpecification = Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification;
    using RvdInitializationItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.RvdInitializationItemSpecification;
    using BufferDisplayPrereadSpecification = Ixvoto.DataAcquisition.Engine.Drivers.BufferDisplayPrereadSpecification;
    using RVDItemSpecification = Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification;
    using Driver = Ixvoto.DataAcquisition.Engine.Drivers.Driver;
    using P0435Functions = Ixvoto.DataAcquisition.DriverGenerator.Common.P0435Functions;
    using ExcelSheet = Ixvoto.DataAcquisition.DriverGenerator.Excel.ExcelSheet;
    using Error = Ixvoto.DataAcquisition.DriverGenerator.Common.Error;

    /// <summary>
    /// The overrides are the hooks this processor supplies. The main sheet, index column and common
    /// property map are all looked up through the P0435 translator, keyed by a P0435Functions
    /// constant and the current P0435Version.
    /// </summary>
    internal class RvdItemProcessor : DataModelProcessor<RVDItemSpecification>
    {

        private const string BackgroundType = "background";
        private const string BufferDisplayType = "bufferdisplay";
        private const string ButtonType = "button";
        private const string ElementType = "element";
        private const string InitializationType = "initialization";
        private const string GeneralType = "general";
        private const string RefresherType = "refresher";

        /// <summary>
        /// Each entry pairs a type name read from the string table with a delegate to a ReadSpec
        /// overload. The delegate's generic argument selects the overload, so adding a spec type
        /// needs both an entry here and a ReadSpec taking that type. FindSpecProcessor scans in
        /// array order and returns the first name match, so an entry repeating an earlier name
        /// could never be reached.
        /// </summary>
        private static SpecProcessorBase[] SpecProcessors = new SpecProcessorBase[] {
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification>(
                                StringTable.ReadString(7182),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.BackgroundItemSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.RvdInitializationItemSpecification>(
                                StringTable.ReadString(218202),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.RvdInitializationItemSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.ButtonItemSpecification>(
                                StringTable.ReadString(7218),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.ButtonItemSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.GraphicItemSpecification>(
                                StringTable.ReadString(7336),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.GraphicItemSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.BufferDisplayPrereadSpecification>(
                                StringTable.ReadString(218231),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.BufferDisplayPrereadSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification>(
                                StringTable.ReadString(7203),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification>(ReadSpec)),
        new TypedSpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.RVDRefresherItemSpecification>(
                                StringTable.ReadString(218258),
                                new SpecProcessor<Ixvoto.DataAcquisition.Engine.Drivers.RVDRefresherItemSpecification>(ReadSpec)),
        };

        /// <summary>
        /// Order matters: ReadSpec maps index 0 and 1 to XPos and YPos, and index 2 and 3 to
        /// offsets for background items or to dimensions for buttons.
        /// </summary>
        private static string[] PositionColumns = new string[] {StringTable.ReadString(218277),
        StringTable.ReadString(218288),
        StringTable.ReadString(218299),
        StringTable.ReadString(218310)};

        /// <summary>
        /// Only the first two position columns, so graphic items get X and Y but no size or offset.
        /// </summary>
        private static string[] GraphicPositionColumns = new string[] {PositionColumns[0],
        PositionColumns[1]};

        /// <summary>
        /// These are the same first two column names as the position columns, so for a general info
        /// row those cells are read as BlinkTime and KeyPressedTime instead of coordinates.
        /// </summary>
        private static string[] GeneralColumns = new string[] {PositionColumns[0],
        PositionColumns[1]};

        /// <summary>
        /// The refresher reads its refresh time from the first position column.
        /// </summary>
        private static string[] RefreshTimeColumns = new string[] {PositionColumns[0]};

        /// <summary>
        /// Index 0 feeds OnOrDownImage and index 1 feeds OffOrUpImage.
        /// </summary>
        private static string[] ImageColumns = new string[] {StringTable.ReadString(218321),
        StringTable.ReadString(218354)};

        private static string[] BackgroundImageColumns = new string[] {ImageColumns[0]};

        /// <summary>
        /// These two columns are parsed as programs for initialization rows (enable, disable) and
        /// button rows (down, up), but as conditions for graphic rows (on, blink).
        /// </summary>
        private static string[] ProgramColumns = new string[] {StringTable.ReadString(218385),
        StringTable.ReadString(218434)};

        private static string[] PrereadProgramColumns = new string[] {ProgramColumns[0]};

        private static string[] RefreshProgramColumns = new string[] {ProgramColumns[0]};

        /// <summary>
        /// FindSpecProcessor already adds a notification for an unknown type, so that case returns
        /// false with no further message. A null existence condition also returns false without
        /// adding a notification here. Only a validation error from the processor is reported by
        /// this method.
        /// </summary>
        protected override bool SpecializedBuilItem(ExcelSheet mainSheet, RVDItemSpecification item, string itemId) {
            SpecProcessorBase processor = FindSpecProcessor(mainSheet, itemId);
            if ((processor != null)) {
                // The last argument passed as true is forwarded to GetCondition together with a
                // column name read from the string table.
                item.Existence = this.GetCondition(mainSheet, itemId, StringTable.ReadString(9290), true);
                if (((object)item.Existence == null)) {
                    return false;
                }
                Error error = processor.ValidateSpec(mainSheet, itemId, item);
                if ((error != null)) {
                    this.AddNotification(error);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With RemoveRVD set, the method reports success but yields a null item, so RVD rows are
        /// accepted without building anything. Otherwise an unknown type yields null and false, and
        /// a known type yields a fresh spec of that processor's type.
        /// </summary>
        protected override bool GetItemObject(ExcelSheet mainSheet, string itemId, out RVDItemSpecification itemObject) {
            if (CompilerConfiguration.RemoveRVD.Value) {
                itemObject = null;
                return true;
            }
            SpecProcessorBase processor = FindSpecProcessor(mainSheet, itemId);
            if ((processor != null)) {
                itemObject = processor.CreateSpec();
                return true;
            }
            itemObject = null;
            return false;
        }

        /// <summary>
        /// No cross-reference checks are made for RVD items, so this step always passes.
        /// </summary>
        protected override bool CrossReferencesVerification(Driver driver) {
            return true;
        }

        /// <summary>
        /// Resolves the sheet name through the translator, so the sheet read depends on
        /// P0435Version.
        /// </summary>
        protected override string MainSheetName {
            get {
                return Ixvoto.DataAcquisition.DriverGenerator.Common.P0435Translator.GetSheet(P0435Functions.SHEET_4_RVD, P0435Version);
            }
        }

        protected override string MainColumnIndex {
            get {
                return Ixvoto.DataAcquisition.DriverGenerator.Common.P0435Translator.GetColumns(P0435Functions.COLUMN_4_STANDARD_INDEX, P0435Version);
            }
        }

        protected override string[] CommonPropertiesMap {
            get {
                return Ixvoto.DataAcquisition.DriverGenerator.Common.P0435Translator.GetTable(P0435Functions.TABLE_4_RVD, P0435Version);
            }
        }

        /// <summary>
        /// Compares the type cell to each processor name with string equality, which is exact and
        /// case-sensitive. On no match, including an empty or missing type cell, it builds an Error
        /// carrying the unmatched text and stamps it with the row, the type column and
        /// MainSheetName. It then reports the error and returns null. Every call for an unknown
        /// type adds its own notification.
        /// </summary>
        private SpecProcessorBase FindSpecProcessor(ExcelSheet sheet, string itemId) {
            string typeColumn = StringTable.ReadString(218177);
            string typeName = sheet.GetElement(typeColumn, itemId);
            foreach (SpecProcessorBase processor in SpecProcessors) {
                if ((processor.Name == typeName)) {
                    return processor;
                }
            }
            Error error = new Error(StringTable.ReadString(1653), typeName);
            error.RowName = itemId;
            error.ColumnName = typeColumn;
            error.SheetName = this.MainSheetName;
            this.AddNotification(error);
            return null;
        }

        /// <summary>
        /// Reads the single background image first, then all four position columns. The first two
        /// positions go to the shared XPos and YPos through the PublicRVDItem cast, and the last
        /// two become XOffset and YOffset. A failure returns at once, so a spec can be left partly
        /// filled, for example with the image set but no positions.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, BackgroundItemSpecification spec) {
            string[] images;
            Error error = ReadColumns<string>(sheet, itemId, BackgroundImageColumns, new ParseHandler<string>(ParseRequiredString), out images);
            if ((error == null)) {
                ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).OnOrDownImage = images[0];
                int[] positions;
                error = ReadColumns<int>(sheet, itemId, PositionColumns, new ParseHandler<int>(ParseInt), out positions);
                if ((error == null)) {
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).XPos = positions[0];
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).YPos = positions[1];
                    spec.XOffset = positions[2];
                    spec.YOffset = positions[3];
                }
            }
            return error;
        }

        /// <summary>
        /// Both program columns must compile: the first gives RvdEnable and the second gives
        /// RvdDisable.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, RvdInitializationItemSpecification spec) {
            Ixvoto.DataAcquisition.Engine.Drivers.EProgram[] programs;
            Error error = ReadColumns<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(sheet, itemId, ProgramColumns, new ParseHandler<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(ParseProgram), out programs);
            if ((error == null)) {
                spec.RvdEnable = programs[0];
                spec.RvdDisable = programs[1];
            }
            return error;
        }

        /// <summary>
        /// Steps run in a fixed chain: two images, then four positions (X, Y, XDim, YDim), then two
        /// programs (down, up). Each step runs only if the previous one returned no error, so only
        /// the first failing cell is reported.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, ButtonItemSpecification spec) {
            string[] images;
            Error error = ReadColumns<string>(sheet, itemId, ImageColumns, new ParseHandler<string>(ParseRequiredString), out images);
            if ((error == null)) {
                ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).OnOrDownImage = images[0];
                ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).OffOrUpImage = images[1];
                int[] positions;
                error = ReadColumns<int>(sheet, itemId, PositionColumns, new ParseHandler<int>(ParseInt), out positions);
                if ((error == null)) {
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).XPos = positions[0];
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).YPos = positions[1];
                    spec.XDim = positions[2];
                    spec.YDim = positions[3];
                    Ixvoto.DataAcquisition.Engine.Drivers.EProgram[] programs;
                    error = ReadColumns<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(sheet, itemId, ProgramColumns, new ParseHandler<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(ParseProgram), out programs);
                    if ((error == null)) {
                        spec.DownProgram = programs[0];
                        spec.UpProgram = programs[1];
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Same chain as a button but shorter: only X and Y are read. The program columns go
        /// through ParseCondition, so they must hold conditions, filling OnCondition and
        /// BlinkCondition.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, GraphicItemSpecification spec) {
            string[] images;
            Error error = ReadColumns<string>(sheet, itemId, ImageColumns, new ParseHandler<string>(ParseRequiredString), out images);
            if ((error == null)) {
                ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).OnOrDownImage = images[0];
                ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).OffOrUpImage = images[1];
                int[] positions;
                error = ReadColumns<int>(sheet, itemId, GraphicPositionColumns, new ParseHandler<int>(ParseInt), out positions);
                if ((error == null)) {
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).XPos = positions[0];
                    ((Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)(spec)).YPos = positions[1];
                    Ixvoto.DataAcquisition.Engine.Drivers.ECondition[] conditions;
                    // The parse handler's type, ECondition, is what makes these cells conditions
                    // here while the same columns hold programs for other types.
                    error = ReadColumns<Ixvoto.DataAcquisition.Engine.Drivers.ECondition>(sheet, itemId, ProgramColumns, new ParseHandler<Ixvoto.DataAcquisition.Engine.Drivers.ECondition>(ParseCondition), out conditions);
                    if ((error == null)) {
                        spec.OnCondition = conditions[0];
                        spec.BlinkCondition = conditions[1];
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Only the first program column is read, as the preread program.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, BufferDisplayPrereadSpecification spec) {
            Ixvoto.DataAcquisition.Engine.Drivers.EProgram[] programs;
            Error error = ReadColumns<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(sheet, itemId, PrereadProgramColumns, new ParseHandler<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(ParseProgram), out programs);
            if ((error == null)) {
                spec.PrereadProgram = programs[0];
            }
            return error;
        }

        /// <summary>
        /// BlinkTime comes from index 0 and KeyPressedTime from index 1 of the general columns.
        /// </summary>
        private static Error ReadSpec(ExcelSheet sheet, string itemId, GeneralInfoSpecification spec) {
            int[] times;
            Error error = ReadColumns<int>(sheet, itemId, GeneralColumns, new ParseHandler<int>(ParseInt), out times);
            if ((error == null)) {
                spec.BlinkTime = times[0];
                spec.KeyPressedTime = times[1];
            }
            return error;
        }

        private static Error ReadSpec(ExcelSheet sheet, string itemId, RVDRefresherItemSpecification spec) {
            int[] times;
            Error error = ReadColumns<int>(sheet, itemId, RefreshTimeColumns, new ParseHandler<int>(ParseInt), out times);
            if ((error == null)) {
                // The parsed value is signed. In the default unchecked context a negative cell
                // wraps on this cast, for example -1 becomes 4294967295.
                spec.RefreshTime = ((uint)(times[0]));
                Ixvoto.DataAcquisition.Engine.Drivers.EProgram[] programs;
                // The refresh program is read only after the time parsed successfully.
                error = ReadColumns<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(sheet, itemId, RefreshProgramColumns, new ParseHandler<Ixvoto.DataAcquisition.Engine.Drivers.EProgram>(ParseProgram), out programs);
                if ((error == null)) {
                    spec.RefreshProgram = programs[0];
                }
            }
            return error;
        }

        /// <summary>
        /// Allocates one slot per column and fills them in order. On the first parse failure the
        /// Error is stamped with the row, that column and the sheet's own SheetName, and returned
        /// at once; later slots keep their default values. An empty column list gives an empty
        /// array and null.
        /// </summary>
        private static Error ReadColumns<T>(ExcelSheet sheet, string itemId, string[] columns, ParseHandler<T> parser, out T[] values) {
            values = new T[columns.Length];
            for (int i = 0; (i < columns.Length); i = (i + 1)) {
                string text = sheet.GetElement(columns[i], itemId);
                T value;
                Error error = parser(text, out value);
                if ((error != null)) {
                    error.RowName = itemId;
                    error.ColumnName = columns[i];
                    error.SheetName = sheet.SheetName;
                    return error;
                }
                values[i] = value;
            }
            return null;
        }

        /// <summary>
        /// A null result from the conversion means the text was not accepted. The value is then set
        /// to 0 and the Error carries the offending text.
        /// </summary>
        private static Error ParseInt(string text, out int value) {
            System.Nullable<int> parsed = Ixvoto.Common.StringConversions.FromSignedDecimalToInt32(text);
            if ((parsed == null)) {
                value = 0;
                return new Error(StringTable.ReadString(21769), text);
            }
            value = parsed.Value;
            return null;
        }

        /// <summary>
        /// The text is handed out even when rejected. Null or empty is an error, but
        /// whitespace-only text passes.
        /// </summary>
        private static Error ParseRequiredString(string text, out string value) {
            value = text;
            if (string.IsNullOrEmpty(text)) {
                return new Error(StringTable.ReadString(25362));
            }
            return null;
        }

        /// <summary>
        /// The compiler's return value is ignored, so failure is detected only by a null program.
        /// The object cast makes the null check a reference comparison rather than any overloaded
        /// equality operator.
        /// </summary>
        private static Error ParseProgram(string text, out Ixvoto.DataAcquisition.Engine.Drivers.EProgram program) {
            ConditionCompiler.CompileConditions(text, out program);
            if (((object)program == null)) {
                return new Error(StringTable.ReadString(1758), text);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as ParseProgram, using the condition builder and the same error message.
        /// </summary>
        private static Error ParseCondition(string text, out Ixvoto.DataAcquisition.Engine.Drivers.ECondition condition) {
            RpnConditionBuilder.TryParseCondition(text, out condition);
            if (((object)condition == null)) {
                return new Error(StringTable.ReadString(1758), text);
            }
            return null;
        }
    }
}
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors {
    public class CommonMaps {
        /// <summary>
        /// Only index 2 and 3 hold strings; the other three entries are null, so code indexing this
        /// array must allow for null slots.
        /// </summary>
        public static string[] WRITE_ARGUMENTS_PROPERTIES_MAP = new string[] {
                null,
                null,
                Support.StringTable.ReadString(9099),
                Support.StringTable.ReadString(9076),
                null};

        /// <summary>
        /// Two column names read from the string table.
        /// </summary>
        public static string[] WRITE_VALUE_CONDITION_COLUMNS = new string[] {
                Support.StringTable.ReadString(218497),
                Support.StringTable.ReadString(218534)};

        /// <summary>
        /// The main sheet of the write operations.
        /// </summary>
        public static string WRITE_MAIN_SHEET = DataModelConstants.SHEET_WRITE;
    }
}
